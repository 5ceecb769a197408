using UnityEngine;

public class preclosefix : MonoBehaviour {
	public static bool preclose;
	public GameObject ui;
	// Use this for initialization
	void Awake(){
		// Resets the static flag on each Awake so a stale value cannot keep the UI hidden.
		preclose = false;
	
}
	// Update is called once per frame
	void Update () {
		// This runs every frame, so the UI follows the flag without any other call.
		if(preclose == true){
			ui.SetActive(false);
		}else{
			ui.SetActive(true);
		}
	}
}
