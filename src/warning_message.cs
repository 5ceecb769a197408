/*
 * Each frame measures the car's distance from this object. Beyond maxdistance it shows warning;
 * beyond btoomdistance it disables Game and enables btoom.
 */
using UnityEngine;

public class warning_message : MonoBehaviour {
	public float distance;
	public float maxdistance;
	public float btoomdistance;
	public Transform car;
	public GameObject warning;
	public GameObject Game;
	public GameObject btoom;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance(this.transform.position, car.position);
		if(distance > maxdistance){
			warning.SetActive(true);
		}else{
			warning.SetActive(false);
		}
		// This component never re-enables Game, so once the limit is crossed the switch stays.
		if(distance > btoomdistance){
			Game.SetActive(false);
			btoom.SetActive(true);
		}
	}
}
