/*
 * A piece tinted by its pieceType. It reports to rootscript and destroys itself when it touches
 * the prot or the magnet, and it drops in from above when returned.
 */
using UnityEngine;
using System.Collections;

public class piece : MonoBehaviour {
	Transform rootobj;
	rootscript rootsc;
	Vector3 myPosition;
	public int pieceType;
	bool beam;
	// Use this for initialization
	void Start () {
		rootobj=transform.root;
		rootsc=rootobj.GetComponent<rootscript>();
		GetComponent<SpriteRenderer>().color=rootsc.typeColors[pieceType];
		transform.GetChild(1).GetComponent<SpriteRenderer>().color=rootsc.typeColors[pieceType];
	}
	
	// Update is called once per frame
	void Update () {
		transform.GetChild(1).GetComponent<SpriteRenderer>().enabled=beam;
		if(beam){
			transform.Translate(-Vector2.up*Time.deltaTime*40);
		}

	}
	public void Created(){
		Start ();

	}
	/// <summary>
	/// Moves the piece 8 units up. The beam then falls at 40 units a second for 0.2 seconds, which
	/// covers those 8 units, and beamOff snaps the piece back to the saved spot.
	/// </summary>
	public void Returned(){
		Start();
		myPosition=transform.position;
		transform.Translate(Vector2.up*8);
		StartCoroutine(beamOff());
	}
	IEnumerator beamOff(){
		beam=true;
		// Turning the collider off means no trigger fires during the drop.
		GetComponent<CircleCollider2D>().enabled=false;
		yield return new WaitForSeconds(0.2f);
		beam=false;
		transform.position=myPosition;
		GetComponent<CircleCollider2D>().enabled=true;

	}
	void OnTriggerEnter2D(Collider2D collider){
		print ("entered");
		if(collider.gameObject.tag=="prot"){
			// An empty prot takes this piece's type. A piece of the matching type is added, and
			// any other type goes to wrongPiece.
			if(rootsc.emptyProt){
				rootsc.emptyProt=false;
				rootsc.activePieceType=pieceType;
				rootsc.addPiece();
				Destroy (gameObject);
			}
			else if(rootsc.activePieceType==pieceType){
				rootsc.addPiece();
				Destroy (gameObject);
			}
			else{
				rootsc.wrongPiece(pieceType);
				Destroy (gameObject);
			}
		}
		if(collider.gameObject.tag=="magnet"){
			if(rootsc.activePieceType==pieceType){
				rootsc.addPiece();
			    Destroy (gameObject);
			}
		}

	}
}
