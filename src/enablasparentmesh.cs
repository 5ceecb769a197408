using UnityEngine;

public class enablasparentmesh : MonoBehaviour {
	public MeshRenderer par;
	public MeshRenderer thi;
	// Use this for initialization
	void Awake () {
		// This needs a parent that has a MeshRenderer.
		par = this.transform.parent.gameObject.GetComponent<MeshRenderer>();
		thi = this.gameObject.GetComponent<MeshRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		thi.enabled = par.enabled;
	}
}
