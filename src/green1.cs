/*
 * Two UI handlers that set the Image on this object to white or to green.
 */
using UnityEngine;

public class green1 : MonoBehaviour {
	public void changecolor1(){
		
		gameObject.GetComponent<UnityEngine.UI.Image>().color = Color.white ;
	}
	public void changecolor2(){
		gameObject.GetComponent<UnityEngine.UI.Image>().color = Color.green;
	}
}
