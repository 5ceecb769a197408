/*
 * Menu button component that holds two store page addresses, camera and screen references and a
 * hover clip; at start, an object named exactly "EXPLORE" gets the screen name "explore".
 */
using UnityEngine;

public class MenuControl : MonoBehaviour {
	private string moreGamesURL = "https://play.google.com/store/apps/developer?id=Example+Studio";
	private string curGameURL = "https://play.google.com/store/apps/details?id=com.example.RaceCarflying3D";
	public string screenName;
	public AudioClip hoverAudio;

	public Camera camera_enable;
	public Camera camera_disable;
	public GameObject screen_enable;
	public GameObject screen_disable;


	void Start () {
		if (this.gameObject.name == "EXPLORE")
				screenName = "explore";
	}

	
	void ads(){
	
	}
	void OnMouseUp(){
	}
}
