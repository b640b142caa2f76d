/*
 * At start, shows "Level N" using rootscript's level and fires the fade trigger. disabletext hides
 * the text again when it is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelInd : MonoBehaviour {
	public Transform rootobj;
	rootscript rootsc;
	// Use this for initialization
	void Start ()  {
		rootsc=rootobj.GetComponent<rootscript>();
		GetComponent<Text>().text="Level "+rootsc.level;
		GetComponent<Text>().enabled=true;
		GetComponent<Animator>().SetTrigger("fadelevel");
	}

	public void disabletext(){
		GetComponent<Text>().enabled=false;
	}
}
