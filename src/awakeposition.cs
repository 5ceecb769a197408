using UnityEngine;

public class awakeposition : MonoBehaviour {
	public Transform[] positi;
	// Use this for initialization
	void Awake () {
		// Range with ints excludes the upper bound, so any index up to Length-1 can be picked; an
		// empty array throws.
		int u = Random.Range(0,positi.Length);
		this.transform.position = positi[u].position;
		this.transform.rotation = positi[u].rotation;
	}

}
