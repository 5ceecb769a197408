using UnityEngine;

/// <summary>
/// This component does nothing.
/// </summary>
public class centerjoy : MonoBehaviour {
	



	// Use this for initialization
	void Start () {
	
	}
}
