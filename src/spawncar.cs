/*
 * On the first contact with a trigger tagged "boom", removes itself and spawns car at its own
 * pose; already blocks repeats before destruction completes.
 */
using UnityEngine;

public class spawncar : MonoBehaviour {
	public GameObject car;
	private bool already;
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "boom" && already == false){
			Destroy(this.gameObject,0);
			Instantiate(car,this.transform.position,this.transform.rotation);
			already = true;
		}
	}
}
