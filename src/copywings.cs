/*
 * When enabled, copies the local scale of playWings, including its wing depth.
 */
using UnityEngine;

public class copywings : MonoBehaviour {
	public Transform playWings;
	void OnEnable () {
		this.transform.localScale = playWings.localScale;

	}
}
