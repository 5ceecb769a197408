using UnityEngine;

public class checkoff : MonoBehaviour {

	public GameObject o1,o2;

	// Update is called once per frame
	void Update () {
		// o2 is always shown as the opposite of o1's active state.
		if(o1.active ==false){
			o2.SetActive(true);
		}else{
			o2.SetActive(false);
		}
	}
}
