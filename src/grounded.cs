using UnityEngine;

public class grounded : MonoBehaviour {

	public static bool groundeds;
	public bool gr;
	public float distToGround;
	// Update is called once per frame
	void Update () {
		// Casts 0.1 beyond distToGround to allow for small gaps. The result is stored in a static
		// field, so the last instance to update wins.
		groundeds = Physics.Raycast(transform.position, -transform.up, distToGround + 0.1f);
		gr = groundeds;
	}
}
