/*
 * Drives one guest sprite in a shop scene through a numbered state machine held in turn, which
 * FixedUpdate advances on each physics frame. Setup must run first, and until it does FixedUpdate
 * and DoShitaAnim do nothing. createGuest shows the guest and starts its entry rise, and later
 * states let it wander, stand, smile, sink back down and hide through removeGuest. The Walk and
 * shitaAnim coroutines share pos and dir with the frame update.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GuestManager2 : MonoBehaviour {

	private bool setup = false;

	private int town_id = 0;
	private int guest_id = 0;
	private Vector3 cast_pos;
	private RawImage image;
	private GameManager GM;

	//歩きタイミングフラグ
	private bool isMove;

	//実体化
	public bool enable = false;

	//状態.
	public int type = 0;
	public float time = 0.0f;
	public VPos pos;
	public VPos dir;
	public int turn = 0;

	public GameObject Photo = null;
	private RawImage PhotoImage = null;

	private RawImage Image_Shita = null;

	//初期化
	public void Setup(GameManager gm,int i,int j){
		GM = gm;
		town_id = i;
		guest_id = j;

		Photo = gameObject.FindDeep ("Photo");
		PhotoImage = Photo.FindDeep ("Image").GetComponent<RawImage> ();

		Image_Shita = gameObject.FindDeep ("Image_Shita").GetComponent<RawImage> ();
		Image_Shita.enabled = false;
		Photo.SetActive (false);

		// This resets the state and hides the image, so it depends on Awake having already cached
		// image.
		removeGuest ();
		setup = true;
	}

	public int GetTownID(){
		return town_id;
	}
	public int GetHumanID(){
		return guest_id;
	}

	//--------------------------------------------------
	// 起動
	//--------------------------------------------------
	void Awake () {
		image = GetComponent<RawImage> ();

	}

	//リアルタイム更新
	void FixedUpdate () {
		if (!setup)
			return;

		//実体化していなければ非表示
		if (!enable) {
			image.enabled = false;
			return;
		} else {
			image.enabled = true;
		}

		//時間
		time += 1.0f * GameManager.dtime ();

		//状態
		switch (turn) {
		case 2: //入店
			// The guest rises at 150 units per second from -60 until it passes -20, then snaps
			// back to -27 and starts wandering.
			if (pos.y <= -20.0f) {
				pos.y += 150.0f * GameManager.dtime();
			} else {
				pos.y = -27.0f;
				turn = 3;
			}
			break;
		case 4:
			// The guest sinks at 100 units per second until it is below -60, then clamps to -60;
			// state 5 hides it on the next frame.
			if (-60.0f <= pos.y) {
				pos.y -= 100.0f * GameManager.dtime();
			} else {
				pos.y = -60.0f;
				turn = 5;
			}

			break;

		
		case 3: //散策
			// Past ±150 the direction is turned back inward, and the sign checks stop it from
			// flipping back and forth.
			if (pos.x < -150.0f) {
				if (dir.x < 0)
					dir.x *= -1;
			} else if (150.0f < pos.x) {
				if (0 < dir.x)
					dir.x *= -1;
			} else if (Random.value < 0.002f) {
			}

			// isMove keeps more than one Walk from running at once. Each frame has a 2% chance to
			// start one, at speed 1 or 2 to the right or -3 or -2 to the left, since the integer
			// Random.Range excludes its maximum.
			if (!isMove) {
				if (Random.value < 0.02f) {
					if (Random.value < 0.5f) {
						StartCoroutine (Walk(Random.Range(1,3)));
					} else {
						StartCoroutine (Walk(Random.Range(-3,-1)));
					}
				}
			}
			break;

		
		case 7: //主要装置へ向かう
			dir.x = 100.0f;
			if(40.0f < pos.x){
				time = 0.0f;
				dir.x = 0.0f;
				turn = 8;//立ち止まる
			}
			break;

			
		case 8://待ち
			break;
			
		case 9://飲み物待ち
			// Resetting time here lets state 6 count 0.25 seconds of smiling before it moves to
			// state 4.
			time = 0.0f;
			turn = 6;
			break;

		case 6://笑顔
			if (0.25f < time) {
				turn = 4;
			}
			break;
		
		case 5://やめた
			removeGuest();
			break;
		}
		// dir.x is in units per second scaled by the frame time; states 2 and 4 change only pos.y.
		pos.x += dir.x * GameManager.dtime ();
		image.transform.SetLocalPositionX (pos.x);
		image.transform.SetLocalPositionY (pos.y);
	}

	IEnumerator App()
	{
		yield return null;
	}

	/// <summary>
	/// The hop raises pos.y by 0.4 for 10 frames and then lowers it by the same amount, moving
	/// sideways throughout; the parameter shadows the field, hence this.dir.
	/// </summary>
	IEnumerator Walk(int dir)
	{
		isMove = true;
		int hcount = 0;
		this.dir.x = dir;

		while(true){
			if(hcount == 10){
				break;
			}else{
				hcount += 1;
				pos.y += 0.4f;
			}
			yield return null;
		}
		while(true){
			if(0 == hcount){
				break;
			}else{
				hcount -= 1;
				pos.y -= 0.4f;
			}
			yield return null;
		}

		this.dir.x = 0;
		isMove = false;

		yield break;
	}

	//--------------------------------------------------
	// 笑顔や移動フラグを初期化
	//--------------------------------------------------
	private void removeGuest(){
		dir.x = 0.0f;
		pos.x = 0.0f;
		time = 0.0f;
		turn = 0;
		enable = false;
		image.enabled = false;
	}

	//--------------------------------------------------
	// お客表示場所
	//--------------------------------------------------
	public void createGuest(){
		enable = true;
		turn = 2;

		if (4 <= guest_id && guest_id <= 6) {
			// Slot x is -116 + 26 × guest_id, so guest 5 gives 14. The jitter is -3..2 for ids 4
			// to 6 and -12..11 otherwise.
			pos.x = -116 + guest_id * 26 + Random.Range (-3, 3);
		} else {
			pos.x = -116 + guest_id * 26 + Random.Range (-12, 12);
		}
		pos.y = -60.0f;
		pos.z = 0.0f;
		dir.x = 0.0f;
		dir.y = 0.0f;
		dir.z = 0.0f;
	}

	//--------------------------------------------------
	// 落ち込むタマゴのアニメ
	//--------------------------------------------------
	IEnumerator shitaAnim(){
		// The overlay grows to scale 0.98 in 50 frames and is then set to 1. After that it swaps
		// between the second and third texture thirds every 3 frames until the coroutine is
		// stopped.
		int count = 0;
		int index = 0;
		Image_Shita.enabled = true;
		GameObject Shita = Image_Shita.gameObject;

		Image_Shita.uvRect = new Rect(index * 1.0f/3.0f,0,1.0f/3.0f,1);

		while (count<100) {
			Shita.transform.SetLocalScaleY(count * 0.01f);
			count +=2;
			yield return null;
		}
		Shita.transform.SetLocalScaleY(1);
		count = 0;
		while (true) {
			if (count % 3 == 0) {
				if(index == 0 || index == 1){
					index = 2;
				}
				else{
					index = 1;
				}
				Image_Shita.uvRect = new Rect(index * 1.0f/3.0f,0,1.0f/3.0f,1);
			}
			count ++;

			yield return null;
		}
	}

	public void DoShitaAnim()
	{
		if (!setup) {
			return;//エラー防止
		}
		// State 8 holds the guest still, and the uvRect shows the right half of its texture.
		turn = 8;
		image.uvRect = new Rect(5f/10f,0,1f/2f,1f);
		StartCoroutine (shitaAnim ());
	}

	public void SetPhoto(bool flg){
		if (Photo) {
			Photo.SetActive (flg);
		}
	}

	public void SetPhotoRot(int rot){
		if (Photo) {
			Photo.transform.Rotate (new Vector3 (0, 0, rot));
		}
	}

	public void SetPhotoImageRandom(){
		if (Photo) {
			int random = Random.Range(0,80);
			float width = 0.1f;
			float height = (1.0f / 24.0f);
			// A value from 0 to 79 picks a cell in the top eight rows of a 10×24 grid. For
			// example, 23 gives column 3, with y = 5/24 + 16/24 = 21/24.
			PhotoImage.uvRect = new Rect(width * (random % 10),height * (7 - random/10) + 16.0f/24.0f,width,height);
		}
	}

}
