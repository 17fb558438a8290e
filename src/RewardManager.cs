/*
 * Shows a money amount that hops from its starting spot. Start treats the starting y as the ground
 * and launches it up at 3 per step. Gravity of 0.6 per step gives a peak of about 9 units and a
 * landing after about 11 steps. The popup is destroyed once timer passes 50.
 */
using UnityEngine;
using System.Collections;

public class RewardManager : MonoBehaviour {


	Hashtable table = new Hashtable();

	float timer;

	const float G = 0.6f;

	Vector3 pos;
	Vector3 dir;
	float groundY;


	// Use this for initialization
	void Start () {
		pos = new Vector3(transform.position.x, transform.position.y, 0);
		dir = new Vector3(0,3,0);
		groundY = transform.position.y;
	}
	
	void FixedUpdate () {
		
		if ( 50 < timer ) {
			Destroy (gameObject );
		}
		
			pos.x += dir.x;
			pos.y += dir.y;
			dir.y -= G;
			
			// Landing stops all motion, and the popup then stays at groundY.
			if ( pos.y <= groundY ) {
				dir.y = 0;
				dir.x = 0; 
				pos.y = groundY;
			}
			
			transform.position = new Vector3( pos.x, pos.y, transform.position.z);
		
			timer ++;
	}
	
	/// <summary>
	/// Appends the full-width Ｇ to the amount, so 12 shows as 12Ｇ.
	/// </summary>
	public void Setup(int money) {

		transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text = money+"Ｇ";

	}
	
	/// <summary>
	/// Pops to 1.4 scale, and iTween's oncomplete then calls ReturnCircle to scale back to 1.
	/// </summary>
	public void ScaleAnimation() {

		table.Clear();
		table.Add("scale", new Vector3(1.4f,1.4f,1.4f));
		table.Add("time", 0.1f);
		table.Add("oncomplete", "ReturnCircle");
		iTween.ScaleTo(gameObject, table);
	}
	
	void ReturnCircle() {
		table.Clear();
		table.Add("scale", new Vector3(1,1,1));
		table.Add("time", 0.1f);

		iTween.ScaleTo(gameObject, table);
	}

}
