/*
 * starto toggles fire and activates the game objects of l and r. Update fades col between 0 and 1
 * at speed per second, applies tcol to four particle systems, and sets the audio volume to col
 * minus nitro.
 */
using UnityEngine;

public class turbines : MonoBehaviour {
	public Color tcol;
	public ParticleSystem l,r,lg,rg;
	public float col,speed;
	public bool fire;
	public AudioSource audi;
	public float nitro;
	public void starto(){
		if(fire == false){
			fire = true;
		}else{
			fire = false;
		}
		l.gameObject.SetActive(true);
		r.gameObject.SetActive(true);
	}
	void Update () {
		if(fire == true){
			// col can overshoot 1 or drop below 0 by one frame's step because it is not clamped.
			if(col <1){
				col +=Time.deltaTime * speed;
				
			}
		}else{
			if(col >0){
				col-=Time.deltaTime * speed;

			}
		}
		// The colour is applied before its alpha is updated, so particles get the previous frame's
		// alpha.
		l.startColor = tcol;
		r.startColor = tcol;
		lg.startColor = tcol;
		rg.startColor = tcol;
		tcol.a = col;
		audi.volume = col-nitro;
	}
}
