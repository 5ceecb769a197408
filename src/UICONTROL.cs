/*
 * Menu and back-screen buttons all call click, which picks an action from the ScreenName string
 * set on each button. The actions load scenes, open store pages, log analytics events, reset
 * banners, quit, or swap the menu object for the game object within the same scene. Start performs
 * the same swap when the saved from_garage flag is 1, then clears the flag so it happens only
 * once.
 */
using UnityEngine;

public class UICONTROL : MonoBehaviour {
	public GameObject game;
	public GameObject menu;
	private string moreGamesURL = "https://play.google.com/store/apps/developer?id=Example+Studio";
	private string curGameURL = "https://play.google.com/store/apps/details?id=com.example.RaceCarflying3D";
	public string ScreenName;


	public void click(){
		switch(ScreenName){
		case "play":
			ads();
			Application.LoadLevel(1);
			break;
		case "menu" :
			Application.LoadLevel("menu");
			GameObject.Find("AdmobAdAgent").GetComponent<IAS_Manager> ().ResetMainBanners();
				break;
		case "moregames":
			Application.OpenURL(moreGamesURL);
			break;
		case "rate":
			GoogleAnalytics.Instance.LogEvent("Backpage button click", "Rate", string.Empty, 0);
			Application.OpenURL(curGameURL);
			break;
		case "close_preclose":
			GameObject.Find("AdmobAdAgent").GetComponent<IAS_Manager> ().ResetBackscreenBanners ();
			break;
		case "quit":
			GoogleAnalytics.Instance.LogEvent("Backpage button click", "Yes (Quit)", string.Empty, 0);
			Application.Quit ();
			break;
		// Unlike "play", this keeps the current scene and only swaps the active objects, after an
		// interstitial unless the saved "ads" value is "false".
		case "play2":
			ads2();
			game.SetActive(true);
			menu.SetActive(false);
			initcar();
			break;
			
		}

	}
	void ads(){
		if(whichoff.show == false){
			whichoff.show =true;
		}

	}
	void ads2(){
		if(PlayerPrefs.GetString("ads") != "false"){
			AdMediator.showInterstitial();
		}
		
	}
	void Start(){
		Debug.Log ("UICONTROL");
		if(PlayerPrefs.GetInt("from_garage") == 1){
			game.SetActive(true);
			menu.SetActive(false);
			PlayerPrefs.SetInt("from_garage",0);
		}
	}
	void initcar(){
		// A saved selection of 0, which GetInt also returns when the key is missing, becomes car
		// 1.
		if(PlayerPrefs.GetInt("selected_car") == 0){
			PlayerPrefs.SetInt("selected_car",1);
		}
		Debug.Log("selected_car "+PlayerPrefs.GetInt("selected_car"));
	}
}
