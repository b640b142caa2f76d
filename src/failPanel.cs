/*
 * Keeps the panel's images, texts and buttons hidden until rootscript reports a stopped, lost
 * game, then shows them all.
 */
using UnityEngine;
using UnityEngine.UI;

public class failPanel : MonoBehaviour {
	public Transform rootobj;
	rootscript rootsc;
	bool showed;
	public Component[] images;
	public Component[] texts;
	public Component[] buttons;
	// Use this for initialization
	void Start () {
		rootsc=rootobj.GetComponent<rootscript>();
		ShowOff(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(!rootsc.playing){
			if(!rootsc.won){
				// showed is never cleared here, so once set the panel stays visible and ShowOff
				// runs again every frame.
				showed=true;
			}
		}
		if(showed){
			ShowOff(true);
		}

	}
	void ShowOff(bool show){
		images=GetComponentsInChildren<Image>();
		foreach(Image im in images){
			im.enabled=show;
		}
		texts=GetComponentsInChildren<Text>();
		foreach(Text im in texts){
			im.enabled=show;
		}
		buttons=GetComponentsInChildren<Button>();
		foreach(Button im in buttons){
			im.enabled=show;
		}
	}
}
