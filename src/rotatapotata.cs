/*
 * Each physics step sets spin from two inputs: right turns about target's up axis, and up turns
 * about target's right axis.
 */
using UnityEngine;

public class rotatapotata : MonoBehaviour {

	public float up;
	public float right;
	public Transform target;
	void FixedUpdate () {
		

		GetComponent<Rigidbody>().angularVelocity = target.up*right + target.right*up;
	}
}
