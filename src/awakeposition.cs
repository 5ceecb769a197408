/*
 * Awake places the object at the position and rotation of a randomly chosen entry of positi.
 */
using UnityEngine;

public class awakeposition : MonoBehaviour {
	public Transform[] positi;
	// Use this for initialization
	void Awake () {
		int index = Random.Range(0,positi.Length);
		this.transform.position = positi[index].position;
		this.transform.rotation = positi[index].rotation;
	}

}
