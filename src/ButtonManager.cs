/*
 * Gives a collider-based object a hover pop: on mouse enter with no window open, it plays a sound
 * and scales to 1.1 and back in two 0.05-second iTween steps. The GameManager reference is static,
 * so only the first instance to wake searches the scene for it.
 */
using UnityEngine;
using System.Collections;

public class ButtonManager : MonoBehaviour
{
	private Hashtable table = new Hashtable();
	static GameManager GM = null;


	// Use this for initialization
	void Awake () {
		if( GM == null ){
				GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseEnter(){
		if(GM.windowlevel == 0 ){
		Singleton<SoundPlayer>.instance.playSE("on001");
			table.Clear();
			table.Add("scale", new Vector3(1.1f,1.1f,1.1f));
			table.Add("time", 0.05f);
			// iTween calls ReturnCircle by name when the grow ends.
			table.Add("oncomplete", "ReturnCircle");
			iTween.ScaleTo(gameObject, table);
		}
	}
	private void ReturnCircle(){
		table.Clear();
		table.Add("scale", new Vector3(1.0f,1.0f,1.0f));
		table.Add("time", 0.05f);
		iTween.ScaleTo(gameObject, table);
	}
}
