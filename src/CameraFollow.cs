/*
 * Makes this object trail a Target: Awake gives it a kinematic, gravity-free, interpolated
 * Rigidbody, and each physics step moves and turns it partway toward a point behind and above the
 * target.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
    
	Rigidbody SelfRigidbody;
	public Transform Target;
    public float Distance = 5;
    public float Height = 2.5f;
    public float MovementStrength = 25;
    public float RotationStrength = 10;
	
	void Awake () {
        gameObject.AddComponent<Rigidbody>();
		SelfRigidbody = GetComponent<Rigidbody>();
        SelfRigidbody.isKinematic = true;
        SelfRigidbody.useGravity = false;
        SelfRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
	}

	void FixedUpdate () {
        // The goal sits Distance behind and Height above the target along its own axes; the blend
        // factor is fixedDeltaTime times strength, e.g. 0.02 × 25 = 0.5.
        SelfRigidbody.MovePosition (Vector3.Lerp (transform.position, Target.position - Target.forward * Distance + Target.up * Height, Time.fixedDeltaTime * MovementStrength));
		SelfRigidbody.MoveRotation (Quaternion.Lerp (transform.rotation, Quaternion.LookRotation ((Target.position - SelfRigidbody.position).normalized), Time.fixedDeltaTime * RotationStrength));
	}
}
