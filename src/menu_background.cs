using UnityEngine;

public class menu_background : MonoBehaviour {
	Transform rootobj;
	rootscript rootsc;
	// Use this for initialization
	void Start () {
		rootobj=transform.root;
		rootsc=rootobj.GetComponent<rootscript>();

	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector2.right*-Time.deltaTime);
		// Moves left one unit per second; past -19.2 it jumps 19.2 right, looping the background.
		if(transform.position.x<-19.2f){
			transform.Translate(Vector2.right*19.2f);
		}
	
	}
}
