using UnityEngine;

public class randomcar : MonoBehaviour {
	public GameObject[] car;
	// Use this for initialization
	void Start () {
		// Turns on exactly one car chosen at random; the others keep their existing state.
		car[Random.Range(0,car.Length)].SetActive(true);
	}
}
