/*
 * Copies rigidbody velocity and spin into inspector fields each frame. Each physics step it pushes
 * forward by speedforward, and when moveup is set it also cancels gravity and lifts by speedup.
 */
using UnityEngine;

public class rigidbodystats : MonoBehaviour {
	public Vector3 velocity;
	public Vector3 angular;
	public Rigidbody selfrigidbody;
	public float speedup,speedforward;
	public bool moveup;

	// Update is called once per frame
	void Update () {
		velocity = selfrigidbody.velocity;
		angular =selfrigidbody.angularVelocity;

	}
	void FixedUpdate(){
		if(moveup){
			selfrigidbody.AddForce(Vector3.up*(Mathf.Abs(Physics.gravity.y)) + Vector3.up*speedup,ForceMode.Acceleration);

		}
		selfrigidbody.AddForce(transform.forward*speedforward);
	}
}
