/*
 * Raises a report label 26 units at 300 units per second, clamping the last step. Move starts
 * another 26-unit rise, and after more than two moves the exit starts at once. Once movetimer
 * passes 150, which takes 1.5 seconds at 100 per second, the label slides right and is destroyed
 * 20 units later.
 */
using UnityEngine;

public class ReportManager : MonoBehaviour {

	float moveVal;
	int moveCount;

	float movetimer;

	int deleteTime = 150;

	// Use this for initialization
	void Start () {
		movetimer = 0;

		moveCount = 0;
		moveVal = 0;
	}
	
	// Update is called once per frame
	void Update () {

		movetimer += 100 * GameManager.dtime();
	
		if ( moveVal < 26 ) {
			float vel = 300 * GameManager.dtime();
			// For example, moveVal 20 and vel 10 would reach 30, so vel is cut to 6.
			if ( 26 < moveVal + vel ) {
				vel -= moveVal + vel - 26;
			}
			
			transform.AddLocalPositionY(vel);
			moveVal += vel;
		}

		if ( 2 < moveCount ) {
			if ( movetimer < deleteTime ) {
				movetimer = deleteTime;
			}
		}
		
		if ( deleteTime < movetimer ) {
			transform.AddLocalPositionX( 6000 * GameManager.dtime() );
		}
		
		if ( deleteTime+20 < movetimer ) {
			Destroy( gameObject );
		}
		

	}
	
	public void Move() {
		moveVal = 0;
		moveCount++;
	}
	
	public void SetText(string str) {
		transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text = str;
	}
	
	public void SetColor(Color color) {
		transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().color = color;
	}
}
