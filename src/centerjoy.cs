using UnityEngine;

/// <summary>
/// The class name differs from the file name; this component does nothing.
/// </summary>
public class centerjoy : MonoBehaviour {
	



	// Use this for initialization
	void Start () {
	
	}
}
