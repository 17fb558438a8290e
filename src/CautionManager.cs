/*
 * A popup that follows the mouse and removes itself. Its timer grows by 100 × GameManager.dtime()
 * each frame, so it expires past 120 units and can be closed with either mouse button once past 1
 * unit.
 */
using UnityEngine;
using UnityEngine.UI;

public class CautionManager : MonoBehaviour {

	private float timer = 0;

	void Start () {
		Vector3 pos;
		// Without a main camera, the raw screen pixel position is used.
		if( Camera.main == null ){
			pos = Input.mousePosition;
		}else{
			pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		}
		transform.SetPositionX (pos.x);
		transform.SetPositionY (pos.y);
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos;
		if( Camera.main == null ){
			pos = Input.mousePosition;
		}else{
			pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		}
		transform.SetPositionX (pos.x);
		transform.SetPositionY (pos.y);
		//破壊
		if( 120.0f < timer || ((1.0f < timer) && (Input.GetMouseButtonDown(0)||Input.GetMouseButtonDown(1))) ){
			Destroy (this.gameObject);
		}
		timer += 100*GameManager.dtime();
	}
	//テキストのセット
	public void SetText(string str){
		// SetText and SetColor need a direct child named Text.
		transform.FindChild ("Text").GetComponent<Text> ().text = str;
	}
	//テキストの色セット
	public void SetColor(Color color){
		transform.FindChild ("Text").GetComponent<Text> ().color = color;
	}
}
