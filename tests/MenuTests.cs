/*
 * Checks the menu and manager scripts: menu buttons with their links and analytics, Play2's car
 * choice, opening the game straight from the garage, the escape window and time scale, level
 * loading behind a loading screen, saved progress and fail ads, screenshots and the frame counter.
 * Static state such as whichoff.show, Time.timeScale and the Application fields is read directly.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {
	/// <summary>
	/// The IAS_Manager on AdmobAdAgent counts banner resets.
	/// </summary>
	static IAS_Manager Ads => Host.Get<IAS_Manager>("AdmobAdAgent");

	[Fact]
	public void MenuButtonsDoTheirJobs () {
		// Cleared by hand so the check below proves the Play click set it.
		whichoff.show = false;
		Host.Build("run 1; send Play click; run 1");
		Assert.True(whichoff.show);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("explore", Host.Get<MenuControl>("EXPLORE").screenName);
		// The Left and Right buttons sit at x -0.8 and 0.8.
		Assert.Equal(new[] { -0.8f, 0.8f }, new[] { "Left", "Right" }.Select(b => Host.Get(b).transform.localPosition.x));
		Host.Do("send Home click; run 1");
		Assert.Equal("menu", Application.loadedLevelName);
		// Two main banner resets have happened by the time Home has loaded the menu.
		Assert.Equal(2, Ads.mainResets);
		// Disabling and enabling Menu adds one more reset.
		Host.Do("set Menu off; set Menu on");
		Assert.Equal(3, Ads.mainResets);
		Host.Do("send MoreGames click");
		Assert.EndsWith("developer?id=Example+Studio", Application.openedURL);
		Host.Do("send Rate click");
		Assert.EndsWith("id=com.example.RaceCarflying3D", Application.openedURL);
		// Closing the pre-close window resets backscreen banners once; the analytics list then
		// holds only Rate and Quit, in that order, so the other clicks log nothing.
		Host.Do("send ClosePreclose click; send Quit click");
		Assert.Equal(1, Ads.backscreenResets);
		Assert.Equal(new[] { "Backpage button click, Rate", "Backpage button click, Yes (Quit)" }, GoogleAnalytics.Instance.events);
		Assert.True(Application.quit);
	}

	[Fact]
	public void Play2SkipsAdsOnlyWhenOffAndKeepsAChosenCar () {
		// Only the scene is built, so the prefs are set before any Play2 click.
		Scene.Build();
		PlayerPrefs.SetString("ads", "false");
		PlayerPrefs.SetInt("selected_car", 5);
		Host.Do("send Play2 click");
		Assert.Equal(5, PlayerPrefs.GetInt("selected_car"));
		// A selected car of 0 is replaced by car 1, while 5 is kept.
		PlayerPrefs.SetInt("selected_car", 0);
		Host.Do("send Play2 click");
		Assert.Equal(1, PlayerPrefs.GetInt("selected_car"));
		Assert.Equal(0, AdMediator.interstitials);
	}

	[Fact]
	public void FromGarageOpensTheGameOnceAndOtherScreenNamesDoNothing () {
		Scene.Build();
		// With from_garage set, the first frame opens the game and clears the flag.
		PlayerPrefs.SetInt("from_garage", 1);
		// shop is a screen name no branch handles, so the click must do nothing.
		Host.Get<UICONTROL>("Rate").ScreenName = "shop";
		Host.Do("run 1; send Rate click; run 1");
		Assert.True(Host.Get("Game").activeSelf);
		Assert.False(Host.Get("Menu").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("from_garage"));
		Assert.Null(Application.openedURL);
		Assert.Empty(GoogleAnalytics.Instance.events);
	}

	[Fact]
	public void EscapeOpensOnePreCloseWindowAndEscapeAgainClosesIt () {
		Host.Build("send Play2 click; run 1; press escape; run 2");
		// Escape opens exactly one PreCloseWindow, slows time to 0.0001 and hides the HUD; a
		// second escape undoes all three.
		Assert.Single(Engine.objects, g => g.name == "PreCloseWindow(Clone)");
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.False(Host.Get("HUD").activeSelf);
		Host.Do("press escape; run 2");
		Assert.DoesNotContain(Engine.objects, g => g.name == "PreCloseWindow(Clone)");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Host.Get("HUD").activeSelf);
		Assert.Equal(1, Ads.backscreenResets);
	}

	[Fact]
	public void EscapeThatClosesTheWindowBeforeTikUpdatesDoesNotReopenIt () {
		Host.Build("send Play2 click; run 1; press escape; run 2");
		// A manager made after the window, as a loaded level brings one, updates after it.
		Transform window = Host.Get<tik>("Manager").preCloseScreen;
		// DestroyImmediate removes the old manager at once, so only the new one runs in the next
		// frames.
		Object.DestroyImmediate(Host.Get("Manager"));
		new GameObject("Manager").AddComponent<tik>().preCloseScreen = window;
		Host.Do("press escape; run 2");
		Assert.DoesNotContain(Engine.objects, g => g.name == "PreCloseWindow(Clone)");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NoWindowWhileAnInterstitialWaitsAndAStoppedGameStaysStopped () {
		Host.Build("send Play2 click; run 1");
		// An object named InterstitialWait keeps escape from opening the window.
		var wait = new GameObject("InterstitialWait");
		Host.Do("press escape; run 1");
		Assert.Null(GameObject.Find("PreCloseWindow(Clone)"));
		Object.DestroyImmediate(wait);
		// With time already stopped, opening and closing the window leaves the scale at 0 rather
		// than 1.
		Time.timeScale = 0;
		Host.Do("press escape; run 1");
		Assert.NotNull(GameObject.Find("PreCloseWindow(Clone)"));
		Host.Do("press escape; run 1");
		Assert.Null(GameObject.Find("PreCloseWindow(Clone)"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LoadLevelLoadsTheLevelOverTheLoadingScreen () {
		Host.Build("run 1");
		// A scale of 0.5 shows that loading sets it back to 1.
		Time.timeScale = 0.5f;
		Host.Do("send Manager loadLevel 4; run 2");
		Assert.Equal("4", Application.loadedLevelName);
		// For level 4, NowLevel ends at (0, 4, 0).
		Assert.Equal(new Vector3(0, 4, 0), Host.Get("NowLevel").transform.position);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.FindWithTag("Loading"));
	}

	[Fact]
	public void LoadingWaitsUpToThreeSecondsForAPendingInterstitialAndMenuMovesNothing () {
		Host.Build("run 1");
		Host.Get<tik>("Manager").interstitialPending = true;
		// 170 frames, about 2.8 seconds at 60 a second, still show the Loading level; 15 more,
		// about 3.1 seconds in all, have loaded menu.
		Host.Do("send Manager loadLevel menu; run 170");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.NotNull(GameObject.FindWithTag("Loading"));
		Host.Do("run 15");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(Vector3.zero, Host.Get("NowLevel").transform.position);
	}

	[Fact]
	public void ProgressIsSavedAndEveryThirdFailShowsAnAd () {
		Host.Build("send Manager loadSaveData");
		tik manager = Host.Get<tik>("Manager");
		// With nothing saved, los reads 1.
		Assert.Equal(1, manager.getLos());
		Host.Do("send Manager incLos");
		Assert.Equal(2, PlayerPrefs.GetInt("los"));
		PlayerPrefs.SetInt("los", 7);
		Host.Do("send Manager loadSaveData");
		Assert.Equal(7, manager.getLos());
		var ads = new bool[10];
		for (int fails = 0; fails < 10; manager.incTotalFails(), fails++)
			ads[fails] = manager.shouldDisplayFailAd();
		Assert.Equal(new[] { 3, 6, 9 }, Enumerable.Range(0, 10).Where(i => ads[i]));
	}

	[Fact]
	public void F9WritesTheFirstScreenshotNameNotOnDisk () {
		string was = Directory.GetCurrentDirectory();
		// The current directory is swapped for a new temporary one so the screenshot files land
		// there, and restored in finally even if an assertion fails.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		try {
			File.WriteAllText("screenshot1.png", "kept");
			Host.Build("press f9; run 1");
			// F9 leaves screenshot1.png as it was and writes screenshot2.png, the first name not
			// taken.
			Assert.Equal("kept", File.ReadAllText("screenshot1.png"));
			Assert.True(File.Exists("screenshot2.png"));
		} finally {
			Directory.SetCurrentDirectory(was);
		}
	}

	[Fact]
	public void TheFrameCounterShowsTheSmoothedFrameTime () {
		Host.Build("run 100");
		// 1000 ms over 60 frames is 16.67 ms, shown rounded as 16.7 ms.
		Assert.Equal("16.7 ms (60 fps)", Host.Get<Text>("FPS").text);
	}
}
