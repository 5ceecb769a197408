/*
 * Entering a trigger tagged "water" shows unwater and disables Game.
 */
using UnityEngine;

public class watercheck : MonoBehaviour {


	public GameObject   unwater;
	public GameObject Game;

	void OnTriggerEnter(Collider other){
		if(other.tag == "water"){
			unwater.SetActive(true);
			Game.SetActive(false);
		}
	}
}
