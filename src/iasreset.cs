/*
 * Each time the object is enabled, asks IAS_Manager.Instance to reset the main banners.
 */
using UnityEngine;

public class iasreset : MonoBehaviour {

	void OnEnable(){
		IAS_Manager.Instance.ResetMainBanners ();
	}
}
