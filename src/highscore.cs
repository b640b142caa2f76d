/*
 * Carries the high score across scene loads and keeps it under the PlayerPrefs key "highscore".
 */
using UnityEngine;

public class highscore : MonoBehaviour {
	public int highscored;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
		highscored = PlayerPrefs.GetInt ("highscore");
	}

	public void storeHigh(){
		PlayerPrefs.SetInt ("highscore",highscored);
	}
}
