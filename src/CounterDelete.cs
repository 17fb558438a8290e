/*
 * Destroys its object once time passes deletetime; with the default of 16, that happens on the
 * 18th fixed step. SetRot turns the object about the world y axis.
 */
using UnityEngine;

public class CounterDelete : MonoBehaviour
{
	public int rot = 0;
	int time = 0;
	public int deletetime = 16;

	// Use this for initialization
	void Start () {
		time = 0;
	}
	
	void FixedUpdate () {
		if(deletetime <  time){
			Destroy (this.gameObject);
		}
		time++;
	}
	public void SetRot(int r){
		rot = r;
		transform.SetEulerAngleY(rot);
	}
}
