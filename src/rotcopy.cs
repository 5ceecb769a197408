using UnityEngine;

/// <summary>
/// Copies the camera's world rotation every frame.
/// </summary>
public class rotcopy : MonoBehaviour {
	public Transform cam;
	// Update is called once per frame
	void Update () {
		this.transform.rotation = cam.rotation ;
	}
}
