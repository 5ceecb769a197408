/*
 * When enabled, lowers the music, plays a crash sound, and after waitnext seconds calls respawn.
 * respawn clears the green accelerator and fly buttons, stops the turbines, and moves the car to
 * positioncar with no motion. It then folds the wings, reactivates Game, hides Watero and raises
 * the music again.
 */
using UnityEngine;
using System.Collections;

public class zwaterb : MonoBehaviour {
	public AudioSource mus;
	public GameObject Game ;
	public GameObject Watero;
	public float waitnext;
	public Transform positioncar;
	public GameObject car;
	public GameObject wings;
	public AudioClip booms;
	public AudioSource audi;
	public GameObject accl,fly,turbines;
	void OnEnable(){
		mus.volume = 0.2f;
		audi.PlayOneShot (booms);
		// Each enable schedules one respawn; deactivating this object before waitnext elapses
		// stops the coroutine.
		StartCoroutine(waitscreen());
	}
	public IEnumerator waitscreen(){
		
		yield return new WaitForSeconds(waitnext);
		respawn();
	
	}
	void respawn(){
		unaccel.uno ();
		// changecolor toggles, so it is called only on green buttons, turning them white.
		if(accl.GetComponent<UnityEngine.UI.Image>().color == Color.green)
		accl.GetComponent<green>().changecolor();
		if(fly.GetComponent<UnityEngine.UI.Image>().color == Color.green)
		fly.GetComponent<green>().changecolor ();
		turbines.GetComponent<turbines>().fire=false;
		// Setting col to 0 cuts the flame immediately instead of letting Update fade it out.
		turbines.GetComponent<turbines>().col=0;
		car.transform.position = positioncar.position;
		car.transform.rotation = positioncar.rotation;
		car.GetComponent<Rigidbody>().velocity  *= 0;
		car.GetComponent<Rigidbody>().angularVelocity *=0;
		wings.GetComponent<wingsanim>().open = false;
		// Setting both size and scale folds the wings this frame, rather than waiting for the next
		// wingsanim Update.
		wings.GetComponent<wingsanim>().size = 0;
		wings.transform.localScale = new Vector3(wings.transform.localScale.x,wings.transform.localScale.y,0) ;
		Game.SetActive(true);
		Watero.SetActive(false); 
		mus.volume = 0.35f;
	}
}
