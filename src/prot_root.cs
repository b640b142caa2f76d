using UnityEngine;

public class prot_root : MonoBehaviour {
	Transform rootobj;
	rootscript rootsc;
	// Use this for initialization
	void Start () {
		rootobj=transform.root;
		rootsc=rootobj.GetComponent<rootscript>();

	}
	
	// Update is called once per frame
	void Update () {
		// Follows rootsc.protPosition every frame; move the collector by changing that value.
		transform.position=rootsc.protPosition;

	}
}
