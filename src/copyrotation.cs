using UnityEngine;

public class copyrotation : MonoBehaviour {
	public Transform target;

	// Update is called once per frame
	void Update () {
		// Overwrites the world rotation every frame.
		transform.rotation = target.rotation;
	}
}
