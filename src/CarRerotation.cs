using UnityEngine;

public class CarRerotation : MonoBehaviour {
	public float distance;
	public float maxdistance;
	public Transform PlayerCar;
	public bool look;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance(transform.position, PlayerCar.position);
		if(look==true)
		{
			// While look is set, the player car is turned every frame to face this object.
			PlayerCar.LookAt(transform);
		}
	}
}
