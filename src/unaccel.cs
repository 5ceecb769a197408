/*
 * Two static flags are cleared on Awake; uno sets both to true.
 */
using UnityEngine;

public class unaccel : MonoBehaviour {
	public static bool uncar,unfly;
	// Use this for initialization
	void Awake () {
		uncar = false;
		unfly = false;
	
	}
	public static void uno(){
		uncar = true;
		unfly = true;
	}
}
