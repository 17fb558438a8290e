/*
 * A coin that pops upward with a random sideways drift, falls by 0.6 speed per step, bounces on a
 * floor 10 units below its start, spins on y by 10 degrees per step, and is destroyed after 70
 * fixed steps.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
	Vector3 pos;
	Vector3 dir;
	int time = 0;

	private static	float G = 0.6f;

	private float Angle = 0;
	private float groundY = 0;

	// Use this for initialization
	void Start () {
		pos = new Vector3(transform.position.x, transform.position.y,0.0f);
		// Starting x speed is -0.8 to 0.79 and starting y speed is 4 to 9.95 upward.
		dir = new Vector3(Random.Range(-80,80)*0.01f, Random.Range(80,200)*0.05f, 0.0f);
		groundY = transform.position.y - 10;
		Angle = Random.Range(0,360);
	}
	
	void FixedUpdate () {
		//時間で消滅
		if(70 <  time){
			Destroy (this.gameObject);
		}
		//移動
		pos.x += dir.x;
		pos.y += dir.y;
		//減速
		dir.y -= G;
		//地面につくと跳ね返って減速
		if(pos.y <= groundY){
			// Each bounce keeps 70% of the speed and clamps the coin to the floor.
			dir.y *= -0.7f;
			pos.y   = groundY;
		}
		//回転
		transform.SetLocalEulerAngleY(Angle);
		transform.position = new Vector3(pos.x, pos.y, transform.position.z);
		Angle += 10;

		time++;
	}
	void Update () {
	}
}
