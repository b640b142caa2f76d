/*
 * A colored particle that moves outward and is destroyed once it is more than 20 units from the
 * world origin.
 */
using UnityEngine;

public class particle : MonoBehaviour {
	Transform rootobj;
	rootscript rootsc;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.up*Time.deltaTime*30);
		if(Vector3.Distance(Vector3.zero,transform.position)>20){
			Destroy(gameObject);
		}
	}
	/// <summary>
	/// Call this after spawning: it tints the particle from typeColors and places it one unit out
	/// from protobj at a random angle.
	/// </summary>
	public void Created(int color){
		rootobj=transform.root;
		rootsc=rootobj.GetComponent<rootscript>();
		GetComponent<SpriteRenderer>().color=rootsc.typeColors[color];
		transform.position=rootsc.protobj.position;
		transform.eulerAngles=new Vector3(0,0,Random.Range(0,359));
		transform.Translate(Vector3.up);
	}
}
