using UnityEngine;

public class warningo : MonoBehaviour {
	public AudioClip clip;
	public AudioSource audi;
	public GameObject warn;
	public float pic;
	public float repic;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Every repic seconds this plays the clip and toggles the warning, so it blinks.
		if(pic < repic ){
			pic += Time.deltaTime;
		}else{
			audi.PlayOneShot (clip);
			if(warn.active == false){
				warn.SetActive(true);
			}else{
				warn.SetActive(false);
			}
			pic = 0f;
		}
	}
}
