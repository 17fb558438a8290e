/*
 * Drives the boss scene's snake display. Setup finds the three RawImage children and loads the
 * Target prefab. After that, FixedUpdate pulses the object's scale, spawns bubbles at intervals
 * with a neck animation, and reacts to DamageLevel. DamageLevel is read and written through
 * GM.Boss, so other code shares it: level 4 triggers a cursed state (an extra target, a shake, a
 * reddened tint, then level 5), and level 6 or more ends the fight by switching to the title scene
 * and running the clear event. FixedUpdate does nothing before Setup, while a window is open, or
 * outside the boss scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class Boss : MonoBehaviour {
	bool setup = false;
	GameManager GM;
	public RawImage Image_Snake;
	public RawImage Image_Snake_D;
	public RawImage Image_Neck;
	private float asc = 0;
	Object R_Object_Target;
	private int time = 0;
	Vector3 scale = new Vector3(1.0f,1.0f,1.0f);
	public int DamageLevel = 0;

	public void Setup(GameManager gm){
		GM = gm;
		R_Object_Target = Resources.Load("Prefab/Target");
		Image_Snake = GameObjectExtensions.FindDeep(this.gameObject, "Image_Snake",true).GetComponent<RawImage>();
		Image_Snake_D = GameObjectExtensions.FindDeep(this.gameObject, "Image_Snake_D",true).GetComponent<RawImage>();
		Image_Neck = GameObjectExtensions.FindDeep(this.gameObject, "Image_Neck",true).GetComponent<RawImage>();
		ImageSnakeActive(false);
		// asc is the growth factor applied each step; this small positive start makes the scale
		// grow until the bounds in FixedUpdate reverse it.
		asc = 0.0001f;
		setup = true;
	}
	public void ImageSnakeActive(bool flg){
		Image_Snake.gameObject.SetActive(flg);
		Image_Snake_D.gameObject.SetActive(flg);
		if(flg){
			Image_Neck.color = new Color(1,1,1,1);
			Image_Snake.color = new Color(1,1,1,1);
			Image_Neck.uvRect = new Rect(0,0,0.5f,1);
			// Showing the snake resets damage and the bubble timer, so a new fight starts from
			// level 0 and a fresh spawn cycle.
			DamageLevel = 0;
			time = 0;
		}
	}
	public void ImageSnakeDarkActive(bool flg){
		Image_Snake_D.gameObject.SetActive(flg);
	}

	// Use this for initialization
	void Start () {
		scale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	void FixedUpdate () {
		if(!setup)return;
		if(0 < GM.windowlevel)return;
		if(GM.sceneID != (int)SCENE.BOSS)return;

		// The scale swings between about 0.996 and 1.004, and asc flips sign at each bound; at
		// level 5 each step changes it by 0.00012 instead of 0.00007, so the pulse is faster.
		if(GM.Boss.DamageLevel == 5){
			if(scale.x < 0.996f){
				asc = 0.00012f;
			}
			if(1.004f < scale.x){
				asc = -0.00012f;
			}
		}else{
			if(scale.x < 0.996f){
				asc = 0.00007f;
			}
			if(1.004f < scale.x){
				asc = -0.00007f;
			}
		}
		scale.x *= 1.0f + asc;
		scale.y *= 1.0f + asc;
		// The z of localScale is taken from transform.position.z, as written.
		this.transform.localScale = new Vector3(scale.x, scale.y, transform.position.z);

		// time/80 cycles through 0 to 4, so bubbles come only while it equals 1 (time 80–159,
		// 480–559, and so on), and then on every 7th step: 84, 91, …, 154 gives 11 bubbles per
		// 400-step cycle.
		if(((time/80)%5) == 1 && time%7 == 0){
			Singleton<SoundPlayer>.instance.playSE("bubble001");
			GM.Boss.DoNeckAnim();
			Instantiate( GM.R_Object_Bubble, new Vector3(35.0f,78.0f,0.0f), Quaternion.identity);
		}
		//時間で呪い
		if(GM.Boss.DamageLevel == 4){
			CreateTarget(-15,180,4);
			StartCoroutine(this.ShakeAnim());
			Image_Neck.uvRect = new Rect(0.5f,0,0.5f,1);
			Image_Neck.color = new Color(1,0.7f,0.7f,1);
			Image_Snake.color = new Color(1,0.7f,0.7f,1);
			// Moving straight to 5 makes this block run once each time level 4 is reached.
			GM.Boss.DamageLevel = 5;
		}
		//アニメ終了時
		if(6 <= GM.Boss.DamageLevel){
			Singleton<SoundPlayer>.instance.playSE("voice004");
			// Level 10 keeps this block from repeating and is the level at which Bubble destroys
			// every live bubble.
			GM.Boss.DamageLevel = 10;
			GM.ChangeScene((int)SCENE.TITLE);
			Image_Neck.uvRect = new Rect(0,0,0.5f,1);
			Image_Neck.color = new Color(0.5f,0.5f,0.5f,1);
			Image_Snake.color = new Color(0.5f,0.5f,0.5f,1);
			GM.ev.run( "Event/clear" );
		}
		time++;
	}
	//生成
	public void CreateTarget(){
		// Places four targets at fixed positions with ids 0 to 3; the curse adds id 4.
		CreateTarget(-321,171,0);
		CreateTarget(-229,-165,1);
		CreateTarget(95,-21,2);
		CreateTarget(291,140,3);
	}
	//生成
	private void CreateTarget(float x, float y, int id){
		// The target is parented to BossBox with worldPositionStays true, so x and y are taken as
		// world coordinates.
		var targetObj = (GameObject)Instantiate( R_Object_Target, new Vector3( x,y, 0.0f), Quaternion.identity);
		targetObj.transform.SetParent(GM.BossBox.transform, true);
		Target script = targetObj.GetComponent<Target>();
		script.Setup(GM, id);
	}
	//回復
	public void CureInit(){
		GM.playler.HP += 2.0f;
		GM.playler.time += 10;
	}
	/**********************************************
	震えるアニメ
	********************************************/
	IEnumerator ShakeAnim(){
		// Jitters the snake for five frames by integer offsets from -15 to 14, then snaps it back
		// to local (0,0), which is treated as its rest position.
		int count = 0;
		float pos_x = 0;
		float pos_y = 0;
		while(count <5){
			 float x = Random.Range(-15,15);
			 float y = Random.Range(-15,15);
			 Image_Snake.gameObject.transform.SetLocalPositionX(pos_x + x);
			 Image_Snake.gameObject.transform.SetLocalPositionY(pos_y + y);
			count++;
			yield return null;
		}
		Image_Snake.gameObject.transform.SetLocalPositionX(0);
		Image_Snake.gameObject.transform.SetLocalPositionY(0);
	}
	IEnumerator NeckAnim(){
		int count = 0;
		// Moves the neck one unit right and one unit down per frame for five frames from its rest
		// point, then restores that point.
		float pos_x = -42.3f;
		float pos_y = 174.7f;
		while(count <5){
			 float x = count;
			 float y = -count;
			 Image_Neck.gameObject.transform.SetLocalPositionX(pos_x + x);
			 Image_Neck.gameObject.transform.SetLocalPositionY(pos_y + y);
			count++;
			yield return null;
		}
		Image_Neck.gameObject.transform.SetLocalPositionX(-42.3f);
		Image_Neck.gameObject.transform.SetLocalPositionY(174.7f);
	}


	/****************************************************
	アニメーション
	*****************************************************/
	public void DoShakeAnim(){
		// コルーチン
		StartCoroutine(this.ShakeAnim());
	}
	public void DoNeckAnim(){
		// コルーチン
		StartCoroutine(this.NeckAnim());
	}
}
