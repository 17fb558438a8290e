/*
 * Drives the sprite of one monster slot in a suburb line through a state machine on MT.turn,
 * advanced once per physics step. Setup binds MT to GM.playler.suburbline[i].monster[j] and clears
 * it, so the sprite stays hidden until that slot's enable flag is set. Hovering sets focus, and
 * holding the left button while focused makes Update set attack. FixedUpdate reads attack to deal
 * damage, play sounds, shake the sprite and pay out on a kill. Pointer enter and exit also scale
 * the object, show or hide the HP gauge, and move it between Suburb's MotBox_Pt and MotBox.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using System.Collections;

using UnityEngine.UI;

public class MonsterManager : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {



	bool setup = false;

	bool focus;

	bool attack;

	int shakecount;

	int suburb_id;
	int monster_id;

	Vector3 cast_pos;

	RawImage image;
	GameObject Gauge_HP;
	Slider Gauge_HP_Slider;
	
	GameManager GM;
	
	Monster MT;
	
	bool isMove = false;
	
	LineSuburb Suburb;
	
	/// <summary>
	/// removeMonster in Setup uses image and Gauge_HP, so these must be cached before Setup runs.
	/// </summary>
	void Awake() {
		image = GetComponent<RawImage>();
		Gauge_HP = gameObject.FindDeep("Gauge_HP").gameObject;
		Gauge_HP_Slider = Gauge_HP.GetComponent<Slider>();
	}
	
	public void Setup(GameManager gm, LineSuburb s, int i, int j) {
		GM = gm;
		suburb_id  = i;
		monster_id = j;
		MT = GM.playler.suburbline[suburb_id].monster[monster_id];
		Suburb = s;
		removeMonster();
		
		setup = true;
	}
	
	/// <summary>
	/// Clamps HP at zero and returns true only while HP stays above zero. For example, HP 3 with
	/// val -5 gives -2, which is clamped to 0 and returns false.
	/// </summary>
	bool AddHP(float val) {
		MT.HP += val;
		
		if ( MT.HP < 0 ) { MT.HP = 0; }
		
		if ( 0 < MT.HP ) {
			return true;
		}
		
		return false;
	}
	
	// Update is called once per frame
	void Update () {
		if ( setup == false ) {
			return;
		}
		
		if ( 0 < GM.windowlevel ) {
			return;
		}
		
		// Recomputed every frame, so attack stays true only while the button is held over this
		// monster.
		if ( focus == true && Input.GetMouseButton(0) == true ) {
			attack = true;
		} else {
			attack = false;
		}
	}
	
	Hashtable table = new Hashtable();
	
	void FixedUpdate() {
		if ( setup == false ) {
			return;
		}
		
		if ( 0 < GM.windowlevel ) {
			return;
		}

		if ( MT.enable == false ) {
			image.enabled = false;
			return;
		}
		
		image.enabled = true;

		// MT.time is the clock behind the waits in turns 3, 6 and 8.
		MT.time += 1f * GameManager.dtime();

		switch ( MT.turn ) {
		// LV picks a quarter of the texture: LV 1 shows x 0..0.25, and LV 3 shows x 0.5..0.75.
		case 1:
		//初期
			image.uvRect = new Rect( 0.25f*(MT.LV-1),0,0.25f,1.0f );
			MT.turn = 2;
			break;
		// Rises at 300 units per second until y passes -10, then snaps to -15 and becomes idle
		// (turn 3).
		case 2:
			//登場
			if ( MT.pos.y <= -10 ) {
				MT.pos.y += 300 * GameManager.dtime();
			} else {
				MT.pos.y = -15;
				MT.turn = 3;
			}
			break;
		// Sinks at 350 units per second until y is below -80, then clamps y and goes to turn 5 for
		// removal.
		case 4:
			//のぞき
			if ( -80 <= MT.pos.y)  {
				MT.pos.y -= 350 * GameManager.dtime();
			} else {
				MT.pos.y = -80;
				MT.turn = 5;
			}
			break;
		// A hit lands only when shakecount is 0. A non-lethal hit sets it to 5, and FixedUpdate
		// counts it down once per step, so held attacks land once every 5 steps.
		case 3:
			//通常
			
			if ( attack == true && shakecount <= 0 ) {
				if ( AddHP(GM.GetValAttack()) == false ) {
					GetMoney();
					Singleton<SoundPlayer>.instance.playSE("slash003");
					Instantiate(GM.R_Object_Blood, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity);
					MT.turn = 5;
				} else {
					switch ( GM.playler.level_weapon ) {
					case 1:
						Singleton<SoundPlayer>.instance.playSE("slash001_1");
						break;
					case 2:
						Singleton<SoundPlayer>.instance.playSE("slash001_2");
						break;
					case 3:
						Singleton<SoundPlayer>.instance.playSE("slash001_3");
						break;
					case 4:
						Singleton<SoundPlayer>.instance.playSE("slash001_4");
						break;
					default:
						Singleton<SoundPlayer>.instance.playSE("slash001_5");
						break;
					}
					Slash();
					shakecount = 5;
				}
				//攻撃反撃判定
				if ( Random.value < 0.2f ) {
					Player_Gauge.shake = true;
					Singleton<SoundPlayer>.instance.playSE("slash002");
					GM.playler.HP += GM.GetValDamage();
				}

				// Capping time at 2 on every hit keeps it under the threshold of 4 below, so the
				// monster cannot retreat during a steady attack.
				if ( 2 < MT.time ) {
					MT.time = 2;
				}
			}

			// After 4 units of time, the chance to start sinking each step equals
			// GameManager.dtime().
			if ( 4 < MT.time && Random.value < 1 * GameManager.dtime() ) {
				MT.turn = 4;
			}
			break;
		// Moves right at 100 units per second until x passes 40. Turn 8 then waits 2 units of
		// time, turn 9 restarts the clock, and turn 6 waits 0.25 before sinking via turn 4.
		case 7:
			//挑発

			MT.dir.x = 100;

			if ( 40 < MT.pos.x ) {		
				MT.time = 0;
				MT.dir.x = 0;
				MT.turn = 8;
			}
			break;
		case 8:
			//挑発待機
			if ( 2 < MT.time ) {		
				MT.turn = 9;
			}
			break;
		case 9:
			MT.time = 0;
			MT.turn = 6;
			break;
		case 6:
			//戻り
			
			if ( 0.25f < MT.time ) {		
				MT.turn = 4;
			}
			break;
		case 5:
			//決着
			

			removeMonster();
			break;
		}

		// Only turn 7 gives dir.x a nonzero value.
		MT.pos.x += MT.dir.x * GameManager.dtime();
		
		if ( shakecount <= 0 ) {
			transform.SetLocalPositionX(MT.pos.x);
			transform.SetLocalPositionY(MT.pos.y);
			shakecount = 0;
		} else {
			// The jitter is an integer in -5..4 on each axis, added only while shakecount is above
			// zero.
			float x = Random.Range(-5,5);
			float y = Random.Range(-5,5);
			transform.SetLocalPositionX(MT.pos.x+x);
			transform.SetLocalPositionY(MT.pos.y+y);
			shakecount--;
		}
		
		//HPゲージ
		Gauge_HP_Slider.value = 100 * MT.HP / MT.MaxHP;
	}
	
	IEnumerator App() {
		yield return null;
	}
	
	/// <summary>
	/// Also clears focus and attack, so a button still held does not carry over to the slot's next
	/// monster.
	/// </summary>
	void removeMonster() {
		MT.dir.x = 0;
		MT.pos.x = 0;
		MT.time = 0;
		MT.turn = 0;
		
		MT.enable = false;
		image.enabled = false;
		Gauge_HP.SetActive( false );
		focus  = false;
		attack = false;
	}
	
	void Slash() {
		Object slashObj;
		// Weapon levels outside 1..4 all use the fifth effect.
		switch ( GM.playler.level_weapon ) {
		case 1:
			slashObj = GM.R_Object_Slash;
			break;
		case 2:
			slashObj = GM.R_Object_Slash2;
			break;
		case 3:
			slashObj = GM.R_Object_Slash3;
			break;
		case 4:
			slashObj = GM.R_Object_Slash4;
			break;
		default:
			slashObj = GM.R_Object_Slash5;
			break;
		}

		GameObject s1 = (GameObject)Instantiate(slashObj, new Vector3(transform.position.x, transform.position.y+10, 0), Quaternion.identity);

		// The effect is spawned 10 units above the sprite and parented to it, so it follows the
		// shaking sprite.
		s1.transform.SetParent( gameObject.transform, true );
	}
	
	void GetMoney() {
		int addcoin = MT.money;
		
		GM.playler.money += addcoin;
		
		if ( 0 < addcoin ) {
			Singleton<SoundPlayer>.instance.playSE("coin001");
			// Integer division: 7 coins of money give (10+7)/5 = 3 flying coins. Zero money spawns
			// none, but the reward popup below still appears.
			for ( int i=0; i<(10+addcoin)/5; i ++) { 
				GameObject fc = (GameObject)Instantiate(GM.R_Object_Coin, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity);
				fc.transform.SetParent( GM.CoinBox.transform, true );
			}
		}
		
		GameObject reward = (GameObject)Instantiate(GM.R_Object_Reward, transform.position, Quaternion.identity);
		reward.transform.SetParent( GM.CoinBox.transform, false );
		reward.transform.SetPositionX(transform.position.x);
		reward.transform.SetPositionY(transform.position.y-15);
		reward.GetComponent<RewardManager>().Setup( addcoin );
		
		//所持金UI表示
		GM.PanelMoneyPI.Impact();
	}
	
	public void OnPointerEnter(PointerEventData eventData) {
		table.Clear();
		table.Add("scale", new Vector3(1.4f,1.4f,1.4f));
		table.Add("time", 0.15f);
		table.Add("oncomplete", "ReturnCircle");
		// ReturnCircle is empty in this class, so the object stays at 1.4 scale until
		// OnPointerExit scales it back.
		iTween.ScaleTo(gameObject, table);
		
		focus = true;
		Gauge_HP.SetActive( true );
		
		gameObject.transform.SetParent( Suburb.MotBox_Pt.transform, true );
	}
	
	void ReturnCircle() {
	}
	
	public void OnPointerExit(PointerEventData eventData) {
		table.Clear();
		table.Add("scale", new Vector3(1,1,1));
		table.Add("time", 0.15f);
		iTween.ScaleTo(gameObject, table);
		
		focus = false;
		Gauge_HP.SetActive( false );
		
		gameObject.transform.SetParent( Suburb.MotBox.transform, true );
	}
	

}
