/*
 * Checks the garage: showing one car with its stats and lock text, buying through the IAPCross
 * store, saving the chosen car, and leaving without a choice. Open shows the garage canvases,
 * hides the game canvas and calls InitGarage, which connects the store and may show an
 * interstitial.
 */
using System.Linq;
using IAPC.Android.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests {
	/// <summary>
	/// Ends in "; " so more commands can follow it in one string.
	/// </summary>
	const string Open = "set GarageStuff on; set GarageCanvas on; set GameCanvas off; send Garage InitGarage; ";

	static string Text (string name) => Host.Get<Text>(name).text;

	[Fact]
	public void ALockedCarIsShownWithItsStatsStaysLockedUnpaidAndAnOwnedOneIsSelected () {
		// Buying car 3 without PayNext is answered unpaid, so the car stays locked and no purchase
		// key is saved.
		Host.Build("send Play2 click; " + Open + "send Garage onBtnClick BtnCar3; send Garage onBtnClick BtnBuy; run 1");
		Assert.Equal(new[] { false, false, true, false, false, false, false }, Enumerable.Range(1, 7).Select(i => Host.Get("Car" + i).activeSelf));
		// Car 1 is owned and shows no text; cars 2 and 3 show BUY.
		Assert.Equal(new[] { "", "BUY", "BUY" }, new[] { 1, 2, 3 }.Select(i => Text("BtnCar" + i + "Text")));
		Assert.Equal("Drive 420 miles to unlock this car or buy now!", Text("Title"));
		Assert.Equal("Acceleration: 30 Max Speed: 25 Steering: 25", Text("Acceleration") + " " + Text("MaxSpeed") + " " + Text("Steering"));
		Assert.True(Host.Get("Buy").activeSelf);
		Assert.False(Host.Get("Select").activeSelf);
		Assert.False(PlayerPrefs.HasKey("TheCarPurchased_3"));
		// Car 3 no longer faces straight along z, as the shown car is turned.
		Assert.NotEqual(new Vector3(0, 0, 1), Host.Get("Car3").transform.forward);
		Host.Do("send Garage onBtnClick BtnCar1; send Garage onBtnClick BtnSelect");
		// Selecting car 1 saves it under both iCurCar and selected_car and returns to the game
		// canvas with fuel.
		Assert.Equal(1, PlayerPrefs.GetInt("iCurCar"));
		Assert.Equal(1, PlayerPrefs.GetInt("selected_car"));
		Assert.False(Host.Get("GarageStuff").activeSelf || Host.Get("GarageCanvas").activeSelf);
		Assert.True(Host.Get("GameCanvas").activeSelf && Host.Get("GameCanvasFuel").activeSelf);
	}

	[Fact]
	public void APaidPurchaseOwnsTheCarAtOnce () {
		Host.Build(Open + "send Garage onBtnClick BtnCar5");
		IAPCross.Instance.PayNext("car5");
		Host.Do("send Garage onBtnClick BtnBuy");
		// A paid answer saves the purchase and clears the lock texts and Buy at once.
		Assert.Equal(1, PlayerPrefs.GetInt("TheCarPurchased_5"));
		Assert.Equal("", Text("BtnCar5Text") + Text("Title"));
		Assert.True(Host.Get("Select").activeSelf);
		Assert.False(Host.Get("Buy").activeSelf);
	}

	[Fact]
	public void InitGarageRestoresTheSavedCarConnectsOnceAndSkipsAdsOnlyWhenOff () {
		// Only the scene is built, so the saved car and ads setting are in place before InitGarage
		// runs.
		Scene.Build();
		PlayerPrefs.SetInt("iCurCar", 4);
		PlayerPrefs.SetString("ads", "false");
		// InitGarage runs twice here, once from Open and once more, yet the store is connected
		// once.
		Host.Do(Open + "send Garage InitGarage");
		Assert.True(Host.Get("Car4").activeSelf);
		Assert.Equal(1, IAPCross.Instance.connects);
		Assert.Equal(0, AdMediator.interstitials);
		// Only the exact "false" skips the interstitial; "False" shows one.
		PlayerPrefs.SetString("ads", "False");
		Host.Do("send Garage InitGarage");
		Assert.Equal(1, AdMediator.interstitials);
	}

	[Fact]
	public void BackSwitchesBackWithoutChoosing () {
		Host.Build(Open + "send Garage onBtnClick BtnCar2; send Garage onBtnClick BtnBack");
		Assert.False(Host.Get("GarageStuff").activeSelf || Host.Get("GarageCanvas").activeSelf);
		Assert.True(Host.Get("GameCanvas").activeSelf && Host.Get("GameCanvasFuel").activeSelf);
		// Back saves neither car key.
		Assert.False(PlayerPrefs.HasKey("iCurCar") || PlayerPrefs.HasKey("selected_car"));
	}
}
