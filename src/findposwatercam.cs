/*
 * Declares a component whose Start and Update have empty bodies.
 */
using UnityEngine;

public class findposwatercam : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
