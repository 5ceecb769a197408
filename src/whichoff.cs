using UnityEngine;

public class whichoff : MonoBehaviour {
	public static bool reset;
	/// <summary>
	/// show is only ever set to true by the code shown here.
	/// </summary>
	public static bool show;
	
	// Use this for initialization
	void Start () {
		reset =false;
	}
}
