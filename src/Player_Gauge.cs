/*
 * Shakes this object when any code sets the static shake flag. FixedUpdate clears the flag and
 * starts a 16-frame coroutine. Each frame jitters the position by -15..14 around the spot recorded
 * in Start, and the last step restores it.
 */
using UnityEngine;
using System.Collections;

public class Player_Gauge : MonoBehaviour {

	/// <summary>
	/// Static, so it is shared by all instances. The first instance to run FixedUpdate clears it,
	/// and the others then miss it.
	/// </summary>
	public static bool shake = false; //画面シェイク

	float pos_x;
	float pos_y;

	// Use this for initialization
	void Start () {
		pos_x = transform.localPosition.x;
		pos_y = transform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	void FixedUpdate() {

		if ( shake == true ) {
			//画面を振動させるエフェクト
			StartCoroutine(ShakeAnim());
			shake = false;
		}
	}
	
	IEnumerator ShakeAnim() {
		int count=0;
		
		while ( count<16 ) {
			float x = Random.Range(-15,15);
			float y = Random.Range(-15,15);
			transform.SetLocalPositionX(pos_x+x);
			transform.SetLocalPositionY(pos_y+y);
			count++;
			yield return null;
		}
		
		transform.SetLocalPositionX(pos_x);
		transform.SetLocalPositionY(pos_y);
	}
}
