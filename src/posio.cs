using UnityEngine;

/// <summary>
/// The check reads the world x, but the assignment writes the local position.
/// </summary>
public class posio : MonoBehaviour {
	public bool l,r;

	// Use this for initialization
	void Start () {
		if(l == true){
			if(transform.position.x != -0.8f){
				transform.localPosition = new Vector3(-0.8f,transform.localPosition.y,transform.localPosition.z);
			}
		}
		if(r == true){
			if(transform.position.x != 0.8f){
				transform.localPosition = new Vector3(0.8f,transform.localPosition.y,transform.localPosition.z);
			}
		}
	


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
