/*
 * Drives one town passerby's on-screen image from its shared Guest record in the player data,
 * which GameManager creates and binds through Setup. On each fixed step while no menu window is
 * open and the record is enabled, it advances the record's timer and a turn-numbered state
 * machine. It then moves the record by its horizontal speed and copies the position onto the
 * transform. Random hops and remark spawning start only in the wandering state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class GuestManager : MonoBehaviour {
	bool setup;
	int town_id;
	int guest_id;

	Vector3 cast_pos;
	RawImage image;
	GameManager GM;
	Guest GT;
	bool isMove;
	LineTown town;

	/// <summary>
	/// Binds to playler.townline[i].guest[j] and clears it. Awake has already fetched the image
	/// during Instantiate, so removeGuest can hide it here.
	/// </summary>
	public void Setup(GameManager gm, LineTown tn, int i, int j)
	{
		GM = gm;
		town_id = i;
		guest_id = j;
		GT = GM.playler.townline[town_id].guest [guest_id];
		town = tn;

		removeGuest ();
		setup = true;
	}

	// Use this for initialization
	void Awake()
	{
		image = GetComponent<RawImage> ();
	}

	void FixedUpdate()
	{
		if ( !setup ) {
			return;
		}
		if (0 < GM.windowlevel) {
			return;
		}

		//動作していない場合は非アクティブ
		if (!GT.enable) {
			image.enabled = false;
			return;
		}
		image.enabled = true;
		GT.time += 1 * GameManager.dtime ();

		// Turn 2 rises until above -20, then snaps to -27 and wanders as turn 3. Turn 7 walks
		// right past x 40; then 8 waits 2 s, 9 resets the timer, 6 waits 0.25 s, 4 sinks to -60
		// and 5 clears the guest.
		switch ( GT.turn ) {
			//待機位置に落下
		case 2:
			if ( GT.pos.y <= -20 ) {
				GT.pos.y += 150.0f * GameManager.dtime ();
			} else {
				GT.pos.y = -27;
				GT.turn = 3;
			}
			break;
			//待機位置から下に移動
		case 4:
			if ( -60 <= GT.pos.y ) {
				GT.pos.y -= 100.0f * GameManager.dtime ();
			} else {
				GT.pos.y = -60;
				GT.turn = 5;
			}
			break;
		case 3:
			//横幅制限
			if (GT.pos.x < -150) {
				if (GT.dir.x < 0) {
					GT.dir.x *= -1;
				}
			} else if (70 < GT.pos.x) {
				if (0 < GT.dir.x) {
					GT.dir.x *= -1;
				}
			} else {
				if (UnityEngine.Random.value < 0.002f ) {
				}
			}
			//移動出来るなら
			if ( !isMove && UnityEngine.Random.value < 0.02f ) {
				if ( UnityEngine.Random.value < 0.5f ) {
					StartCoroutine (Walk (UnityEngine.Random.Range (50, 60)));
				} else {
					StartCoroutine (Walk (UnityEngine.Random.Range (-60, -50)));
				}
			}

			// At rumor level 1, a remark is about four times less likely per step (0.0003 against
			// 0.0013).
			float remark_rate = 0.0013f;
			if ( GM.playler.level_rumor == 1 ) {
				remark_rate = 0.0003f;
			}
			//記事をゲット
			if ( UnityEngine.Random.value < remark_rate ) {
				createRemark ();
			}
			break;
		case 7:
			GT.dir.x = 100.0f;
			if ( 40 < GT.pos.x ) {
				GT.time = 0.0f;
				GT.dir.x = 0.0f;
				GT.turn = 8;
			}
			break;
		case 8:
			if ( 2 < GT.time ) {
				GT.turn = 9;
			}
			break;
		case 9:
			GT.time = 0.0f;
			GT.turn = 6;
			break;
		case 6:
			if ( 0.25f < GT.time ) {
				GT.turn = 4;
			}
			break;
			//無効判定
		case 5:
			removeGuest();
			break;
		}

		GT.pos.x += GT.dir.x * GameManager.dtime();

		transform.SetLocalPositionX (GT.pos.x);
		transform.SetLocalPositionY (GT.pos.y);
	}

	void createRemark()
	{
		if (GM.playler.lineRemark [town_id] >= 1) {
			return;
		}
		GameObject remark = (GameObject)Instantiate (GM.R_Object_Remark, new Vector3 (0, 0, 0),Quaternion.identity);
		remark.transform.SetParent (gameObject.transform, false);

		Remark scr = remark.GetComponent<Remark>();
		scr.Setup (GM, town_id, guest_id);

		// Reparenting away and back leaves this guest last among HumanBox's children, so it draws
		// above the other guests.
		gameObject.transform.SetParent (town.HumanBox_Pt.transform, false);
		gameObject.transform.SetParent (town.HumanBox.transform, false);
	}

	IEnumerator App()
	{
		yield return null;
	}

	//歩く
	IEnumerator Walk(int dir)
	{
		// Raises the guest 0.2 per frame for ten frames, then lowers it the same way, moving
		// sideways at dir throughout. isMove stops a second hop from starting meanwhile.
		isMove = true;
		int hcount = 0;
		GT.dir.x = dir;

		while (true) {
			if ( hcount < 10 ) {
				hcount++;
				GT.pos.y += 0.2f;
			} else {
				break;
			}
			yield return null;
		}
		while (true) {
			if ( 0 < hcount ) {
				hcount--;
				GT.pos.y -= 0.2f;
			} else {
				break;
			}
			yield return null;
		}
		GT.dir.x = 0;
		isMove = false;
	}

	void removeGuest() {
		GT.dir.x	= 0.0f;
		GT.pos.x	= 0.0f;
		GT.time 	= 0.0f;
		GT.turn		= 0;
		GT.enable	= false;
		image.enabled = false;
	}
}
