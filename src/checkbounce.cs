/*
 * boom swaps normalS for bounceS and resets the timer. Update then counts retime up to waits and
 * swaps back. Calls to boom made while bounced are ignored, so the timer never restarts early.
 */
using UnityEngine;

public class checkbounce : MonoBehaviour {
	public GameObject normalS;
	public GameObject bounceS;
	public bool bounc;
	public float retime;
	public float waits;
	// Use this for initialization
	void Start () {
	
	}
	public void boom(){
		if(bounc == false){
			retime =0;
			bounc = true;
			normalS.SetActive(false);
			bounceS.SetActive(true);

		}
	}
	// Update is called once per frame
	void Update () {
		if(bounc == true){
			if(retime < waits){
				retime += Time.deltaTime;
			}else{
				bounc = false;
				normalS.SetActive(true);
				bounceS.SetActive(false);

			}

		}
	}
}
