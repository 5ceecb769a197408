/*
 * Smooths frame time and writes milliseconds and frames per second into the UI Text on the same
 * object.
 */
using UnityEngine;

public class fpsdisplay : MonoBehaviour {

	float deltaTime = 0.0f;
	
	void Update()
	{
		// Each frame moves the average 10% toward the new delta: from 0, one 0.016 s frame gives
		// 0.0016.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}
	
	void OnGUI()
	{
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		this.GetComponent<UnityEngine.UI.Text>().text = text;
	}
}
