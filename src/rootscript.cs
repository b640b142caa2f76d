/*
 * Holds the state of one round: each frame it turns the pointer into a world position for the
 * collector, counts down a 60-second clock and ends the level when the clock reaches zero.
 * addPiece counts pieces stacked on the collector and wins once the stack holds 5 + 2*level of
 * them, which is 9 at level 2; wrongPiece empties the stack back onto the table. endLevel stops
 * play and writes the score, time bonus and running total to PlayerPrefs.
 */
using UnityEngine;

public class rootscript : MonoBehaviour {
	public bool playing=true;
	public bool won;
	public int level;
	public Color[] typeColors;
	public Transform protobj;
	public Vector3 protPosition;
	public bool emptyProt=true;
	public int activePieceType;
	public int piecesQuantity;
	public pieces_root piecesRoot;
	public Transform particlePrefab;
	public Transform explosionPrefab;
	float timeLeft=60;
	
	// Update is called once per frame
	void Update () {
		if(playing){
			// Camera.main is looked up anew each frame, and z is cleared so the point lies on the
			// table's plane.
			protPosition=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			protPosition.z=0;
			timeLeft-=Time.deltaTime;
			if(timeLeft<=0){
				timeLeft=0;
				endLevel(false);
			}
		}
	}
	// A stack that holds a whole type (5 + 2*level pieces) wins the level.
	public void addPiece(){
		piecesQuantity++;
		if(piecesQuantity==5+level*2){
			endLevel(true);
		}
	}
	// Bursts the stack; its pieces and the wrong one go back onto the table.
	public void wrongPiece(int wrongType){
		Transform newobj=Instantiate(explosionPrefab);
		newobj.position=protobj.position;
		newobj.parent=transform;
		int i=0;
		while(i<piecesQuantity){
			newobj=Instantiate(particlePrefab);
			newobj.parent=transform;
			newobj.GetComponent<particle>().Created(activePieceType);
			i++;
		}
		piecesRoot.returnPieces(piecesQuantity,activePieceType,wrongType);
		piecesQuantity=0;
		emptyProt=true;
	}
	public void playReturnedPiece(){
		GetComponent<AudioSource>().Play();
	}
	void endLevel(bool win){
		playing=false;
		won=win;
		// The cast truncates, so a win one frame into the 60-second clock leaves 59.98 and gives a
		// bonus of 59.
		int timeBonus=(int)timeLeft;
		int total=PlayerPrefs.GetInt("activeTotalScore")+piecesQuantity+timeBonus;
		PlayerPrefs.SetInt("activeScore",piecesQuantity);
		PlayerPrefs.SetInt("activeTimeBonus",timeBonus);
		PlayerPrefs.SetInt("activeTotalScore",total);
		highscore high=FindObjectOfType<highscore>();
		// The high score is replaced only by a strictly greater total.
		if(total>high.highscored){
			high.highscored=total;
			high.storeHigh();
		}
	}
}
