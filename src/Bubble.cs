/*
 * A bubble that grows in from a tiny scale, drifts with a random starting velocity that decays,
 * bounces inside a fixed rectangle, and expires after 500 fixed steps. Its first bounce switches
 * it to type 1 and shows the Ring. From then on, if the pointer effect comes within 30 units, it
 * explodes and changes the player's HP. GM is a static shared by all bubbles and must be assigned
 * before any Update runs. Every bubble is destroyed once the boss DamageLevel reaches 10, even
 * while a window is open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

public class Bubble : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{

	bool setup = false;
	bool focus = false;
	bool attack = false;
	public static GameManager GM;
	private int shakecount = 0;
	private int time = 0;
	private int type = 0;

	/// <summary>
	/// G is a damping factor applied to the velocity each step, not a gravity.
	/// </summary>
	private static	float G = 0.99f;
	/// <summary>
	/// top is the lower y bound (-155) and down the upper one (155), as the bounce checks use them.
	/// </summary>
	private static	float top = -155.0f;
	private static	float down = 155.0f;
	private static	float left = -260.0f;
	private static	float right = 260.0f;
	private Vector3 pos = new Vector3(0,0,0);
	private Vector3 dir = new Vector3(0,0,0);
	private Vector3 scale = new Vector3(0,0,0);
	private Hashtable table = new Hashtable();
	private float HP = 0;
	public GameObject Lightning;
	public GameObject Ring;
	public GameObject Flash;

	// Use this for initialization
	void Start () {
		if( Lightning == null ){
			Lightning = 	GameObjectExtensions.FindDeep(this.gameObject, "LightningState3",true);
			Debug.Log("Lightning");
		}
		if( Ring == null ){
			Ring = 	GameObjectExtensions.FindDeep(this.gameObject, "Ring",true);
			Debug.Log("Ring");
		}
		if( Flash == null ){
			Flash = 	GameObjectExtensions.FindDeep(this.gameObject, "Flash",true);
			Debug.Log("Flash");
		}
		
		pos = transform.position;
		scale = new Vector3(0.01f, 0.01f, 1.0f);
		// Random.Range with ints excludes the maximum, so x speed is 3.5 to 10.15 to the right and
		// y speed is -10.5 to -3.85, downward.
		dir.x = Random.Range(10,30)* 0.35f;
		dir.y = Random.Range(-30,-10)* 0.35f;
		HP = 100;
		transform.localScale = new Vector3(scale.x, scale.y, transform.position.z);
		SetImageType(0);
		setup = true;
	}
	//タイプで切り替え
	public void SetImageType(int t){
		if(t==0){
			Ring.SetActive(false);
		}else{
			Ring.SetActive(true);
		}
		type = t;
	}
	//HP変更
	bool AddHP(float val){
		// Clamps HP at zero and returns true only while some HP remains.
		HP += val;
		if(HP < 0) HP = 0;
		//死亡する可能性がある場合
		if(0 < HP)
			return true;
		return false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!setup)return;
		if(0 < GM.windowlevel)return;
		var val =  GM.geoLength(transform.position.x,transform.position.y,GM.PointerEffect.transform.position.x,GM.PointerEffect.transform.position.y);
		if(type == 1 && val < 30.0f){
			Player_Gauge.shake = true;
			Singleton<SoundPlayer>.instance.playSE("bom001");
				// HP changes by -3 + 3 × GetValDamage(); for example, 0 costs 3 HP and 1 costs
				// nothing.
				GM.playler.HP += -3.0f + GM.GetValDamage()*3;
			Instantiate( GM.R_Object_Explosion5, new Vector3(transform.position.x, transform.position.y, -1.0f), Quaternion.identity);
			Destroy (this.gameObject);
		}
		//攻撃時
		if(focus && Input.GetMouseButton(0) ){
			attack = true;
		}else{
			attack = false;
		}
	}

	void FixedUpdate () {
		if(!setup)return;

		// This check comes before the window check, so bubbles clear out even while paused.
		if(10 <= GM.Boss.DamageLevel){
			Instantiate( GM.R_Object_Explosion5, new Vector3(transform.position.x, transform.position.y, -1.0f), Quaternion.identity);
			Destroy (this.gameObject);
		}
		if(0 < GM.windowlevel)return;

		//長すぎ
		if(500 < time){
			Singleton<SoundPlayer>.instance.playSE("bubble002");
			Destroy (this.gameObject);
		}
		//徐々に減速
		if(1.2f < Mathf.Abs(dir.x))
			dir.x *= G;
		if(1.2f < Mathf.Abs(dir.y))
			dir.y *= G;
		//バウンド
		if(pos.y <= top){
			if(type==0)
				SetImageType(1);
			dir.y *= -1;
			// Stepping once after reversing moves the bubble back inside, so the next check does
			// not flip it again.
			pos.y += dir.y;
		}
		if(down <= pos.y){
			if(type==0)
				SetImageType(1);
			dir.y *= -1;
			pos.y += dir.y;
		}
		if(pos.x <= left){
			if(type==0)
				SetImageType(1);
			dir.x *= -1;
			pos.x += dir.x;
		}
		if(right <= pos.x){
			if(type==0)
				SetImageType(1);
			dir.x *= -1;
			pos.x += dir.x;
		}
		//拡大
		if(scale.x < 0.5f)
			scale.x += 0.03f;
		else
			scale.x = 0.5f;
		// Width caps at 0.5 and height at 1.0, so a grown bubble is twice as tall as it is wide.
		if(scale.y < 1.0f)
			scale.y += 0.03f;
		else
			scale.y = 1.0f;

		//移動
		pos.x += dir.x;
		pos.y += dir.y;
		this.transform.localScale = new Vector3(scale.x, scale.y, transform.position.z);
		// While shakecount is positive, each step adds a jitter of -5 to 4 units to the drawn
		// position without changing pos.
		if(shakecount <= 0){
			transform.localPosition = new Vector3(pos.x, pos.y, transform.position.z);
			shakecount = 0;
		}else{
			 float shakex = Random.Range(-5,5);
			 float shakey = Random.Range(-5,5);
			transform.localPosition = new Vector3(pos.x + shakex, pos.y + shakey, transform.position.z);
			shakecount--;
		}		
		time++;
	}


	/*****************************************
	表示物
	*****************************************/
	private void Slash(){
		var slashObj = (GameObject)Instantiate( GM.R_Object_Slash, new Vector3(transform.position.x, transform.position.y+10, 0.0f), Quaternion.identity);
		slashObj.transform.SetParent(this.gameObject.transform, true);
	}
	//ポインタ被り
	public void OnPointerEnter(PointerEventData e){
	}
	private void ReturnCircle(){
	}
	public void OnPointerExit(PointerEventData e){
	}
}
