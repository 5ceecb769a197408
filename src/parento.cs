using UnityEngine;

public class parento : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Needs an object named "Walls" with a checkoff component.
		transform.parent = GameObject.Find("Walls").GetComponent<checkoff>().o2.transform;
	}
}
