/*
 * A hit effect that Start gives a random Z angle of 0..359. Anim sets its scale to 1.5, 1.2, 1.0
 * and 0.5 times Magn on successive frames, then sets delete. The next FixedUpdate destroys the
 * object.
 */
using UnityEngine;
using System.Collections;

public class Slash : MonoBehaviour {

	bool delete = false;

	public float Magn = 1.0f;
	
	// Use this for initialization
	void Start () {
		delete = false;
		
		transform.SetLocalEulerAngleZ( Random.Range(0, 360) );
		
		StartCoroutine(Anim());
	}
	
	void FixedUpdate() {
		if ( delete == true ) {
			Destroy(gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
	}
	
	public void SetMagn( float M ){
		Magn = M;
	}
	
	/// <summary>
	/// Magn is read at each step, so SetMagn called before Start affects all four sizes.
	/// </summary>
	IEnumerator Anim() {

		transform.localScale = new Vector3( 1.5f * Magn, 1.5f * Magn, 1.5f * Magn);
		
		yield return null;
		
		transform.localScale = new Vector3(1.2f * Magn, 1.2f * Magn, 1.2f * Magn);
		
		yield return null;
		
		transform.localScale = new Vector3(1.0f * Magn, 1.0f * Magn, 1.0f * Magn);
		
		yield return null;
		
		transform.localScale = new Vector3(0.5f * Magn, 0.5f * Magn, 0.5f * Magn);
		
		delete = true;
		yield return null;
	}

}
