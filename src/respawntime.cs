using UnityEngine;

public class respawntime : MonoBehaviour {
	public float resptime;
	void OnEnable () {
		resptime = 3f;

	}
	// Update is called once per frame
	void Update () {
		// Counts down with no floor, so the label can go below zero. "f0" rounds the value, so 2.6
		// is shown as 3.
		resptime -= Time.deltaTime;
		GetComponent<UnityEngine.UI.Text>().text ="Respawning: " + resptime.ToString("f0");

	}
}
