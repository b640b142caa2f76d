/*
 * Fills in the win or fail result texts once rootscript reports that play has stopped, reading the
 * values from PlayerPrefs every frame from then on. The won flag picks which set of texts gets
 * written, and only the win set shows a time bonus.
 */
using UnityEngine;
using UnityEngine.UI;

public class canvas : MonoBehaviour {
	public Transform rootobj;
	rootscript rootsc;
	public RectTransform winscore;
	public RectTransform failscore;
	public RectTransform wintotalscore;
	public RectTransform failtotalscore;
	public RectTransform wintime;
	// Use this for initialization
	void Start () {
		rootsc=rootobj.GetComponent<rootscript>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!rootsc.playing){
			if(rootsc.won){
				winscore.GetComponent<Text>().text="Score:"+PlayerPrefs.GetInt("activeScore");
				wintotalscore.GetComponent<Text>().text="Total score:"+PlayerPrefs.GetInt("activeTotalScore");
				wintime.GetComponent<Text>().text="Time bonus:"+PlayerPrefs.GetInt("activeTimeBonus");
			}
		}
		if(!rootsc.playing){
			if(!rootsc.won){
				failscore.GetComponent<Text>().text="Score:"+PlayerPrefs.GetInt("activeScore");
				failtotalscore.GetComponent<Text>().text="Total score:"+PlayerPrefs.GetInt("activeTotalScore");
			}
		}

	}
}
