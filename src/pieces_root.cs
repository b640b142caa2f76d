/*
 * Spawns pieces at random free spots on the table. At start it makes 5+2×level pieces for each of
 * four types. returnPieces later puts back a given number of one type plus one piece of the wrong
 * type, each with the drop-in effect.
 */
using UnityEngine;
using System.Collections;

public class pieces_root : MonoBehaviour {
	Transform rootobj;
	rootscript rootsc;
	public Transform piecePrefab;
	public Transform newpiece;
	public Transform returnpiece;
	Vector3 newposition;
	public float tableWidth;
	public float tableHeight;
	// Use this for initialization
	void Start () {
		rootobj=transform.root;
		rootsc=rootobj.GetComponent<rootscript>();
		// For example, level 1 gives 7 pieces per type, 28 in all.
		makePieces(5+rootsc.level*2);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void makePieces(int i){
		for(int x=0;x<4;x++){
			int ii=0;
			while(ii<i){
				newpiece = Instantiate(piecePrefab);
				piece piecesc=newpiece.GetComponent<piece>();
				checkNewPosition(newpiece);
				piecesc.pieceType=x;
				newpiece.parent=transform;
				piecesc.Created();
				ii++;
				
			}
		}
		

	}
	public void returnPieces(int number, int type, int wrongType){
		StartCoroutine(returnPiecesCor(number,type,wrongType));
	}
	IEnumerator returnPiecesCor(int number, int type, int wrongType){
		// Waits half a second, then places one piece every 0.02 seconds, playing a sound for each.
		yield return new WaitForSeconds(0.5f);
		int quantity=0;
		while(quantity<number){
			returnpiece = Instantiate(piecePrefab);
			piece piecesc=returnpiece.GetComponent<piece>();
			checkNewPosition(returnpiece);
			piecesc.pieceType=type;
			returnpiece.parent=transform;
			piecesc.Returned();
			rootsc.playReturnedPiece();
			yield return new WaitForSeconds(0.02f);
			quantity++;
		}
		returnpiece = Instantiate(piecePrefab);
		piece wrpiecesc=returnpiece.GetComponent<piece>();
		checkNewPosition(returnpiece);
		wrpiecesc.pieceType=wrongType;
		returnpiece.parent=transform;
		wrpiecesc.Returned();
	}
	/// <summary>
	/// Draws new random points within ±tableWidth and ±tableHeight until no 2D collider overlaps a
	/// circle of radius 0.2 there.
	/// </summary>
	void checkNewPosition(Transform whichPiece){
		newposition=new Vector3(Random.Range(-tableWidth,tableWidth),Random.Range(-tableHeight,tableHeight),0);
		while(Physics2D.OverlapCircle(newposition,0.2f)){
			newposition=new Vector3(Random.Range(-tableWidth,tableWidth),Random.Range(-tableHeight,tableHeight),0);
			print ("changed");
		}
		whichPiece.position=newposition;

	}
}
