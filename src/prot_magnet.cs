/*
 * Scales the magnet by the number of held pieces and tints its child with the active type's color
 * at half alpha.
 */
using UnityEngine;

public class prot_magnet : MonoBehaviour {
	Transform rootobj;
	rootscript rootsc;
	Color col;
	// Use this for initialization
	void Start () {
		rootobj=transform.root;
		rootsc=rootobj.GetComponent<rootscript>();

	}
	
	// Update is called once per frame
	void Update () {
		if(rootsc.piecesQuantity==0){
			transform.localScale=Vector2.zero;
		}
		else{
			// For example, 5 pieces give a factor of 1.0, so the scale is (1, 1.5). Zero pieces
			// hide the magnet.
			transform.localScale=new Vector2(1,1.5f)*(0.1f*rootsc.piecesQuantity+0.5f);
		}
		col=rootsc.typeColors[rootsc.activePieceType];
		col.a=0.5f;
		transform.GetChild(0).GetComponent<SpriteRenderer>().color=col;
	}
}
