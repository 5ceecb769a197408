/*
 * Reads custom input axes in Update and applies them in FixedUpdate. When wingsanim.opened is
 * false, driving runs; when it is true, flying runs instead. Driving pushes forward and sets yaw
 * spin. Flying also cancels gravity, adds up as lift and sets all three spin components.
 */
using UnityEngine;

public class carou : MonoBehaviour {
	public bool isfly;
	public float speed;
	public float forward;
	public float right;

	public Rigidbody selfrigid;
	public float up;
	public float upspeed;

	public float yaw;
	public float pitch;
	public float constant;
	public bool moveforward;
	void Awake(){
		selfrigid = this.GetComponent<Rigidbody>();
	}
	void Update () {
		forward = Input.GetAxis ("yy");
		right = Input.GetAxis ("xx");
		yaw = Input.GetAxis("Vertical");
		
		pitch = -Input.GetAxis("Horizontal");
		isfly = wingsanim.opened;
	}
	void FixedUpdate(){

			if(isfly == false){
				driving ();}else{flying ();}
		
	}
	public void driving(){
		selfrigid.AddForce (transform.forward * (forward*speed));
		// Only the y spin rate is replaced; x and z are kept so physics can still tilt the car.
		selfrigid.angularVelocity = new Vector3 (selfrigid.angularVelocity.x,right,selfrigid.angularVelocity.z);

	
	}
	
	public void flying(){
	
		selfrigid.AddForce(transform.forward * (forward*speed));
		
		// Acceleration mode ignores mass. The first term equals gravity's magnitude, 9.81 up
		// against -9.81, so up alone decides whether the car climbs or sinks.
		selfrigid.AddForce(Vector3.up*(Mathf.Abs(Physics.gravity.y)) + Vector3.up*up,ForceMode.Acceleration);
		
			
	
		selfrigid.angularVelocity = new Vector3(yaw,right,pitch);
	}
}
