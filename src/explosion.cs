/*
 * Plays a short burst: the first child steps through preset scales at random rotations, then the
 * object destroys itself.
 */
using UnityEngine;
using System.Collections;

public class explosion : MonoBehaviour {
	Transform rootobj;
	rootscript rootsc;
	public Vector3[] scales;
	// Use this for initialization
	public void Start () {
		rootobj=transform.root;
		rootsc=rootobj.GetComponent<rootscript>();
		StartCoroutine(explode());

	}
	/// <summary>
	/// There are five steps of 0.05 seconds each, so scales needs five entries and the burst lasts
	/// about 0.25 seconds.
	/// </summary>
	IEnumerator explode(){
		int i=0;
		while(i<5){
			transform.GetChild(0).localScale=scales[i]/7;
			transform.eulerAngles=Vector3.forward*Random.value*360;
			yield return new WaitForSeconds(0.05f);
			i++;
		}
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
