// Plain stand-ins for the services the game calls: the app store's billing plug-in, the ads and
// the analytics. None is the real service; each prints what it is asked and keeps count.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IAPC.Android.Core {
	// The store answers every purchase unpaid. Only a test's own call to PayNext makes the next
	// purchase of that product paid, and only for a product the store was connected with.
	public class IAPCross {
		internal static IAPCross instance;
		public static IAPCross Instance => instance ??= new IAPCross();
		public bool IsConnected;
		public int connects, purchases;
		string[] products = new string[0];
		string paid;
		public void Connect (string[] products, string key) {
			Debug.Log("IAPCross.Connect " + string.Join(",", products));
			this.products = products;
			IsConnected = true;
			connects++;
		}
		public void PayNext (string product) => paid = product;
		public void Purchase (string product, Action<bool> answer) {
			bool done = IsConnected && product == paid && Array.IndexOf(products, product) >= 0;
			paid = null;
			purchases++;
			Debug.Log("IAPCross.Purchase " + product + (done ? " paid" : " unpaid"));
			answer(done);
		}
	}
}

public static class AdMediator {
	public static int interstitials;
	public static void showInterstitial () => Debug.Log("AdMediator.showInterstitial " + ++interstitials);
}

public class IAS_Manager : MonoBehaviour {
	public static IAS_Manager Instance;
	public int mainResets, backscreenResets;
	void Awake () { Instance = this; }
	public void ResetMainBanners () => Debug.Log("IAS_Manager.ResetMainBanners " + ++mainResets);
	public void ResetBackscreenBanners () => Debug.Log("IAS_Manager.ResetBackscreenBanners " + ++backscreenResets);
}

public class GoogleAnalytics {
	public static GoogleAnalytics Instance { get; } = new GoogleAnalytics();
	public List<string> events = new List<string>();
	public void LogEvent (string category, string action, string label, long value) {
		events.Add(category + ", " + action);
		Debug.Log("GoogleAnalytics.LogEvent " + category + ", " + action);
	}
}
