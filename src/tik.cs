/*
 * Coordinates the Escape pre-close screen, level loading through a Loading scene, and saved
 * progress. On Escape, Update opens the pre-close screen and nearly stops time. It does not do so
 * if a screen is already open, an InterstitialWait object exists, or preCloseWindow just closed
 * one. preCloseResume, called by preCloseWindow, undoes this. loadLevel starts loadLevelRoutine,
 * which shows Loading, waits up to 3 seconds for interstitialPending to clear, then adds the level
 * asynchronously. Progress in los is read by loadSaveData and saved by incLos through PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Static fields such as los, preCloseJustClosed and timeScaleNow are shared by every instance and
/// outlive scene loads.
/// </summary>
public class tik : MonoBehaviour {

	public int retry;
    public int test1;
	public static bool preCloseJustClosed  ;
	public static bool[] ll= new bool[20];
	public int plos;
	public static int los;
	public GameObject nowlev;



public	string curLevel;
	public Transform preCloseScreen;
	public Transform loadingPrefab;
	
	
	public bool isPreClose;
	private bool isLoading;

	public static tik Instance;
	
	public bool interstitialPending;
	public static float timeScaleNow;
	public bool toma;

	public int totalFails;
	public int adPopFailsAmount = 3;

	public string admobAccountID = 	"xxxxxxxxxxxxxxxx";
	public string interstitialID = 	"ca-app-pub-xxxxxxxxxxxxxxxx/xxxxxxxxxx";
	public string bannerID       = 	"ca-app-pub-xxxxxxxxxxxxxxxx/xxxxxxxxxx"; 

	
	void Awake(){
		preCloseJustClosed = false;
		timeScaleNow = Time.timeScale ;
		Instance = this;
	
}
	void Start () {
		// Keeps the screen from dimming while the app runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}
	
	// Update is called once per frame
	void Update () {

		plos = los;
		if(Input.GetKeyDown(KeyCode.Escape) && !isPreClose && !GameObject.Find("InterstitialWait") && !tik.preCloseJustClosed){
			isPreClose = true;
			Instantiate(preCloseScreen);
		
			timeScaleNow = Time.timeScale;
			// toma records whether time was already stopped before the screen opened, so
			// preCloseResume leaves a paused game paused.
			if(timeScaleNow != 0){
	
			Time.timeScale = 0.0001f;
			toma=false;
			}else{

				toma = true;

			
		}
	
}
	
		// preCloseJustClosed is cleared after the Escape check, so a key press that closed the
		// pre-close window this frame does not open it again.
		preCloseJustClosed = false;
}
	public void loadSaveData(){
		if(PlayerPrefs.HasKey("los")){
			los =PlayerPrefs.GetInt("los");
			
		}else{
			// With no saved value, progress starts at 1.
			los = 1;
		}
		
	}
	
	public void updateSaveData(){
		
		PlayerPrefs.SetInt("los",los);
		
	}
	public void preCloseResume(){
		Instance.isPreClose = false;
		Destroy(preCloseWindow.Instance.selfWindow);
		// test1 becomes 1 when an object named Menu exists and 0 otherwise.
		if (GameObject.Find ("Menu")) {
			test1 =1;
		} else {
			test1 =0;
				}
		if (toma != true) {

			Time.timeScale = 1f;
		} 
	}

	public void loadLevel(string level){
		if(!isLoading){
			isLoading = true;
		
			// isLoading stays set until the coroutine has finished the load.
			StartCoroutine(loadLevelRoutine(level));
			curLevel = level;
			// Any other scene name must be an integer: "3" moves nowlev to y 3, while a
			// non-numeric name makes int.Parse throw.
			if(curLevel != "Loading" & curLevel != "menu" & curLevel != "Menu")
			nowlev.transform.position = new Vector3(0f,int.Parse(curLevel),0f);

			// Time scale returns to normal as soon as a load starts, before the coroutine has
			// finished.
			Time.timeScale = 1;
		}
	}
	
	IEnumerator loadLevelRoutine(string level){
		Application.LoadLevel("Loading");
		yield return null;
		
		float loadingTime = 0;
		if(interstitialPending){
	
			// Do-while, so at least one frame passes; loadingTime carries over into the load wait
			// below.
			do{
				loadingTime += Time.deltaTime;
				yield return null;
			}while(loadingTime < 3 && interstitialPending);
		}
		
		AsyncOperation asyncOperation = Application.LoadLevelAdditiveAsync(level);
		do{
			loadingTime += Time.deltaTime;
			yield return null;
		}while(!asyncOperation.isDone);

		// The level was added on top of the Loading scene rather than replacing it, so the object
		// tagged Loading is removed here.
		DestroyImmediate(GameObject.FindWithTag("Loading"));
		isLoading = false;
	}
	
	public void incLos(){
		los++;
		updateSaveData();
	}

	
	public int getLos(){
		return los;
	}
	
	public bool shouldDisplayFailAd(){
		// With adPopFailsAmount 3, fails 3, 6 and 9 return true; 0 fails never does, and
		// adPopFailsAmount 0 throws DivideByZeroException.
		if(totalFails % adPopFailsAmount == 0 && totalFails > 0)
			return true;
		return false;
	}
	
	public void incTotalFails(){
		totalFails++;
	}
}
