using UnityEngine;
using IAPC.Android.Core;

public class PurchaseHandler : MonoBehaviour {
	public GameObject GarageStuff;
	public GameObject GarageCanvas;
	public GameObject GameCanvas;
	public GameObject GameCanvasFuel;

	/// <summary>
	/// Buys "carN", the product InitGarage connects the store with. Only the store's paid answer
	/// owns the car, and the garage then shows it owned at once.
	/// </summary>
	public void MakePurchase(int car){
		IAPCross.Instance.Purchase("car" + car, paid => {
			if(paid){
				PlayerPrefs.SetInt("TheCarPurchased_" + car, 1);
				PlayerPrefs.Save();
				GetComponent<GarageHandler>().UpdateCars();
			}
		});
	}
	// UICONTROL reads selected_car when play2 starts the game.
	public void setCar(int car){
		PlayerPrefs.SetInt("selected_car", car);
		PlayerPrefs.Save();
	}
}
