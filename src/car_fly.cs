/*
 * Each frame copies wingsanim.opened into fly and Joystick.fly and renames the object _FlyCar or
 * _Car to match; while not flying it also resets the rigidbody drag values.
 */
using UnityEngine;

public class car_fly : MonoBehaviour {
	public bool fly;
	
	public bool grounded;
	public float distToGround;
	// Update is called once per frame
	void Update () {
	
		fly =wingsanim.opened;
		if(fly == true){
			this.gameObject.name ="_FlyCar";
		}else{
		
			this.gameObject.name="_Car";
				this.GetComponent<Rigidbody>().drag =0.02f;
				this.GetComponent<Rigidbody>().angularDrag = 0.05f;
		}

		Joystick.fly = wingsanim.opened;
	}
}
