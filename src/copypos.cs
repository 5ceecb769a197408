/*
 * When enabled, snaps to cop's position and rotation; if velocit is set, it also copies cop's
 * rigidbody velocity, so both objects then need a Rigidbody.
 */
using UnityEngine;

public class copypos : MonoBehaviour {
	public Transform cop;
	public bool velocit;

	void OnEnable () {
		this.transform.position = cop.position;
		this.transform.rotation = cop.rotation;
		if(velocit == true)
			this.gameObject.GetComponent<Rigidbody>().velocity = cop.gameObject.GetComponent<Rigidbody>().velocity;


	}
}
