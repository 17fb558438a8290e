/*
 * Impact pops the object to 1.2 scale over 0.04 seconds. iTween then calls ReturnCircle by name,
 * which scales it back to 1 with the same shared table.
 */
using UnityEngine;
using System.Collections;

public class PointImpact : MonoBehaviour {


	Hashtable table = new Hashtable();

	// Use this for initialization
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {
	}
	

	public void Impact() {

		table.Clear();
		table.Add("scale", new Vector3(1.2f,1.2f,1.2f));
		table.Add("time", 0.04f);
		table.Add("oncomplete", "ReturnCircle");
		iTween.ScaleTo(gameObject, table);
	}
	
	void ReturnCircle() {
		table.Clear();
		table.Add("scale", new Vector3(1,1,1));
		table.Add("time", 0.04f);

		iTween.ScaleTo(gameObject, table);
	}

}
