using UnityEngine;

public class destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes the object 10 seconds after it starts.
		Destroy(this.gameObject,10f);
	
	}
}
