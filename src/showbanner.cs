using UnityEngine;

/// <summary>
/// This component does nothing.
/// </summary>
public class showbanner : MonoBehaviour {

	// Use this for initialization
	void Start () {


	
	}
}
