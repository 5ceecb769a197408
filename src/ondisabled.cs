/*
 * Destroys its own game object with zero delay as soon as it is disabled.
 */
using UnityEngine;

public class ondisabled : MonoBehaviour {

	void OnDisable(){
		Destroy (this.gameObject, 0);
	}
}
