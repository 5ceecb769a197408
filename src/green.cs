/*
 * Toggles the UI Image between green and white; any colour other than exact green becomes green.
 */
using UnityEngine;

public class green : MonoBehaviour {
	public void changecolor(){
		if( gameObject.GetComponent<UnityEngine.UI.Image>().color == Color.green){
			gameObject.GetComponent<UnityEngine.UI.Image>().color = Color.white ;
		}else{
			gameObject.GetComponent<UnityEngine.UI.Image>().color = Color.green;
		}
	}
}
