using UnityEngine;

public class countways : MonoBehaviour {
	public int counts;
	// Use this for initialization
	void Start () {
		// Counts only direct children, read once at Start.
		counts = this.transform.childCount;
	}
}
