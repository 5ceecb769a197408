/*
 * When this trigger touches a collider tagged "wall", it calls boom on the checkbounce of own.
 */
using UnityEngine;

public class boom : MonoBehaviour {
	public GameObject own;
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "wall"){
			own.GetComponent<checkbounce>().boom();
		}
	}
}
