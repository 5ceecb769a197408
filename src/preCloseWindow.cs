using UnityEngine;

/// <summary>
/// Survives scene loads and is reached through the static Instance.
/// </summary>
public class preCloseWindow : MonoBehaviour {
	public GameObject selfWindow;

	public static preCloseWindow Instance;

	// Update is called once per frame
	public void Update () {
		// Back closes this window, restores the banners and resumes through tik;
		// preCloseJustClosed keeps tik from reopening it on the same key press.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			tik.preCloseJustClosed = true;
			GameObject.Find("AdmobAdAgent").GetComponent<IAS_Manager>().ResetBackscreenBanners();
			preclosefix.preclose = false;
			tik.Instance.preCloseResume();
		}
	}
	public void Awake(){
		DontDestroyOnLoad (this);
		// Raising the flag makes preclosefix hide its UI for as long as this window exists.
		preclosefix.preclose = true;
		Instance = this;
	}
}
