/*
 * A clickable rumor bubble for one guest in a town line. Setup caches child references, counts the
 * bubble in lineRemark[town_id] and builds its text with SetRemark, destroying the bubble if no
 * text can be made. The bubble is either a definite elimination of a turf or job with reliability
 * 100, or a hint about the woman at witchID that is true with probability reliability%. Clicking a
 * definite bubble marks the matching women as TYPE.OUT, while clicking a hint only raises a
 * caution. Unhovered bubbles expire after 200 physics steps.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

public class Remark : MonoBehaviour, IPointerEnterHandler,IPointerExitHandler {

	public void Setup(GameManager gm, int i, int j) {
		GM = gm;
		town_id = i;
		guest_id = j;
		time = 0;
		
		// Each lookup runs only if the public field is unset, so references assigned beforehand
		// are kept.
		if (MainButton==null) {
			MainButton = gameObject.FindDeep( "Button" ).GetComponent<Button>();
			Debug.Log("MainButton");
		}

		if (RemarkText==null) {
			RemarkText = gameObject.FindDeep( "Text" ).GetComponent<Text>();
			Debug.Log("RemarkText");
		}

		if (Impact_Flame==null) {
			Impact_Flame = gameObject.FindDeep( "Impact_Flame" );
			Debug.Log("Impact_Flame");
		}

		if (ReliabText==null) {
			ReliabText = gameObject.FindDeep( "ReliabText" ).GetComponent<Text>();
			Debug.Log("ReliabText");
		}

		if (ImageArrow==null) {
			ImageArrow = gameObject.FindDeep( "ImageArrow" );
			Debug.Log("ImageArrow");
		}
		
		// This counts up before SetRemark, so the Del on failure takes the count back down.
		GM.playler.lineRemark[ town_id ]++;
		
		// Clearing RdData stops candidates from earlier calls from piling up.
		RdData.Clear();
		
		if ( SetRemark() == false ) {
			Del();
		}
		
		focus = false;
		
		setup = true;
	}
	

	public Button MainButton;

	public Text RemarkText;

	public GameObject Impact_Flame;

	public Text ReliabText;
	
	public GameObject ImageArrow;

	bool setup = false;

	bool active;
	
	bool focus;
	
	int time;
	
	int town_id;
	int guest_id;

	int rem_type;
	
	int r_kind = -1;
	int r_ID = -1;
	public int reliability;
	
	/// <summary>
	/// Flips sign every 15 steps, so the arrow swings between two spots 5 units apart.
	/// </summary>
	int ArrowMove = 5;

	List<int> RdData = new List<int>();
	
	GameManager GM;

	Hashtable table = new Hashtable();

	void FixedUpdate() {

		if ( setup == false ) {
			return;
		}
		
		if ( 0 < GM.windowlevel ) {
			return;
		}
		
		if ( time % 15 == 0 ) {
			if ( ArrowMove < 0 ) {
				ArrowMove = 5;
			} else {
				ArrowMove = -5;
			}
			
			ImageArrow.transform.SetLocalPositionX(ImageArrow.transform.localPosition.x + ArrowMove);
		}
		
		time ++;

		// time keeps counting while hovered, so leaving after step 200 removes the bubble on the
		// next step.
		if ( focus == false && 200 < time ) {
			Del();
		}
		
	}
	
	void Del() {
		
		if ( 0 < GM.playler.lineRemark[ town_id ] ) {
			GM.playler.lineRemark[ town_id ] --;
		}

		// Clearing setup stops both update loops, because Destroy only takes effect at the end of
		// the frame.
		setup = false;
		Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () {
		if ( setup == false ) {
			return;
		}
		
		if ( 0 < GM.windowlevel ) {
			return;
		}

		if ( focus == true && Input.GetMouseButtonDown(0) == true ) {
			Click();
		}
	}
	
	bool SetRemark() {
		//成功判断
		
		string Disp = string.Empty;
		string skDisp = string.Empty;

		Woman w = GM.playler.woman[ GM.playler.witchID ];

		rem_type = 1;//条件の数

		// k is the chance of a definite hint. Level 1 sets it to -1, which Random.value never
		// falls below. Levels outside 1..5 keep 0.5.
		float k = 0.5f;

		switch ( GM.playler.level_rumor ) {
		case 1:
			k = -1.0f;
			break;
		case 2:
			k = 0.3f;
			break;
		case 3:
			k = 0.4f;
			break;
		case 4:
			k = 0.5f;
			break;
		case 5:
			k = 0.7f;
			break;
		}

		int others = 0;
		int matches = 0;

		if ( Random.value < k  ) {
			
		reliability = 100;
		Impact_Flame.SetActive(true);
		// Picks 0 for a turf hint or 1 for a job hint.
		r_kind = Random.Range(0,2);

		switch (r_kind) {
		case 0:

			for ( int i=0; i<(int)MAX.TURF; i++ ) {
				if ( GM.playler.jd_turf[i] == 0 ) {
					RdData.Add(i);
				}
			}
			if ( 0 < RdData.Count ) {
				r_ID = RdData[ Random.Range(0,RdData.Count ) ];
			}

			others = 0;
			matches = 0;
			// Counts TYPE.P1 women in the chosen turf (matches) and elsewhere (others). The ID is
			// kept only with at least one match and three others: 2 of 5 P1 women in it gives 2
			// and 3, so it passes.
			for ( int i=0; i<(int)MAX.WOMAN; i++ ) {
				if ( GM.playler.woman[ i ].type != (int)TYPE.P1 ) { continue; }
				
				if ( GM.playler.woman[ i ].turf == r_ID ) {
					matches ++;
				} else {
					others ++;
				}
			}
			if ( others < 3 ) {
				r_ID = -1;
			}

			if ( matches <= 0 ) {
				r_ID = -1;
			}
			
			if ( 0 <= r_ID ) {
				Disp = string.Empty+GM.turfs.prm[ r_ID ].name+"には住んでいないようだ。";
			}
			break;
		case 1:
		
			// Only jobs whose jd_job flag is still 0 are candidates, so one that Click has already
			// flagged is not offered again.
			for ( int i=0; i<(int)MAX.JOB; i++ ) {
				if ( GM.playler.jd_job[i] == 0 ) {
					RdData.Add(i);
				}
			}
			if ( 0 < RdData.Count ) {
				r_ID = RdData[ Random.Range(0,RdData.Count ) ];
			}

			others = 0;
			for ( int i=0; i<(int)MAX.WOMAN; i++ ) {
				if ( GM.playler.woman[ i ].type != (int)TYPE.P1 ) { continue; }
				
				if ( GM.playler.woman[ i ].job == r_ID ) {
					matches ++;
				} else {
					others ++;
				}
			}
			if ( others < 3 ) {
				r_ID = -1;
			}

			if ( matches <= 0 ) {
				r_ID = -1;
			}
			
			if ( 0 <= r_ID ) {
				Disp = string.Empty+GM.jobs.prm[ r_ID ].name+"では無いようだ。";
			}
			break;
		}

		// Setup treats false as failure and calls Del.
		if ( r_ID < 0 ) {
			return false;
		}
		
		} else {
			
			//信ぴょう性	
			reliability = 5;
			
			// The base by level is 10, 30, 50, 70 or 90, or 5 for other levels. It then shifts by
			// -10, 0 or +10. Clamping gives 5 when it reaches 0 or below and 95 when it reaches 99
			// or above, so level 5 plus 10 shows 95, and a hint never reaches the 100 that Click
			// needs.
			switch ( GM.playler.level_rumor ) {
			case 1:
				reliability = 10;
				break;
			case 2:
				reliability = 30;
				break;
			case 3:
				reliability = 50;
				break;
			case 4:
				reliability = 70;
				break;
			case 5:
				reliability = 90;
				break;
			}
			
			reliability += Random.Range(-1,2) * 10;
			
			if ( reliability <= 0 )
			{
				reliability = 5;
			}
			if ( 99 <= reliability )
			{
				reliability = 95;
			}
			
			Impact_Flame.SetActive(false);
			
			r_kind = Random.Range(0,8);

			switch (r_kind) {
			case 0:

				// Each case reports the true attribute with probability reliability%. Otherwise it
				// draws a random value from a fixed range with an exclusive maximum, such as hair
				// 0..8 or age 20..48.
				if ( Random.Range(0,100) < reliability ) {
					skDisp = GM.GetHairColorName(w.hair_color);
				} else {
					skDisp = GM.GetHairColorName(Random.Range(0,9));
				}
				
				Disp = string.Empty + skDisp + "だよね。";
				break;
			case 1:

				if ( Random.Range(0,100) < reliability ) {
					skDisp = GM.GetBodyColorName(w.body_color);
				} else {
					skDisp = GM.GetBodyColorName(Random.Range(0,4));
				}
				
				Disp = string.Empty + skDisp + "だよ。";
				break;
			case 2:

				if ( Random.Range(0,100) < reliability ) {
					skDisp = GM.GetEyeColorName(w.eye_type);
				} else {
					skDisp = GM.GetEyeColorName(Random.Range(0,5));
				}
				
				Disp = string.Empty + skDisp + "だったような。";
				break;
			case 3:

				if ( Random.Range(0,100) < reliability ) {
					skDisp = GM.GetGlassName( w.glass );
				} else {
					skDisp = GM.GetGlassName(Random.Range(0,2));
				}
			
				Disp = string.Empty + skDisp + string.Empty;
				break;
			case 4:

				if ( Random.Range(0,100) < reliability ) {
					skDisp = GM.turfs.prm[ w.turf ].name;
				} else {
					skDisp = GM.turfs.prm[Random.Range(0,GM.turfs.prm.Count)].name;
				}
				
				Disp = string.Empty + skDisp + "に住んでいるよ";
				break;
			case 5:
				
				if ( Random.Range(0,100) < reliability ) {
					skDisp = GM.GetAgeName( w.age );
				} else {
					skDisp = GM.GetAgeName( Random.Range(20,49) );
				}
				 
				Disp = "年齢は" + skDisp + "らしい";
				break;
			case 6:

				if ( Random.Range(0,100) < reliability ) {
					skDisp = GM.jobs.prm[ w.job ].name;
				} else {
					skDisp = GM.jobs.prm[Random.Range(0,GM.jobs.prm.Count)].name;
				}
				
				Disp = string.Empty + skDisp + "らしいよ";
				break;
			case 7:
				
				// Shape is reported only when it is at most 20 or at least 80; otherwise SetRemark
				// fails and the bubble is removed.
				if ( 20 < w.shape && w.shape < 80 ) {
					return false;
				}
				
				if ( Random.Range(0,100) < reliability ) {
					skDisp = GM.GetShapeName( w.shape );
				} else {
					skDisp = GM.GetShapeName( Random.Range(0,100) );
				}
				
				Disp = string.Empty + skDisp + string.Empty;
				break;
			}
		}
		
		ReliabText.text = string.Empty+reliability+"%";
		RemarkText.text = Disp;
		

		return true;
	}
	
	/// <summary>
	/// Reliability 100 comes only from the definite branch. That branch marks every woman with the
	/// turf or job, not just P1 women, as OUT and sets the jd flag so SetRemark skips that ID
	/// afterwards.
	/// </summary>
	public void Click() {
		
		if ( 100 <= reliability ) {
			switch ( r_kind ) {
			case 0:
				for ( int i=0; i<(int)MAX.WOMAN; i++ ) {
					if ( GM.playler.woman[ i ].turf == r_ID ) {
						GM.playler.woman[ i ].type = (int)TYPE.OUT;
					}
				}
				GM.playler.jd_turf[ r_ID ] = 1;
				break;
			case 1:
				for ( int i=0; i<(int)MAX.WOMAN; i++ ) {
					if ( GM.playler.woman[ i ].job == r_ID ) {
						GM.playler.woman[ i ].type = (int)TYPE.OUT;
					}
				}
				GM.playler.jd_job[ r_ID ] = 1;
				break;
			}
			
			WomanBox.shake = true;

			Del();
		} else {
			GM.HM.CreateCaution((int)CAUTION.RUMOR);
		}
		
	}
	
	public void OnPointerEnter(PointerEventData eventData) {
		if ( setup == false ) {
			return;
		}
		// Hover is ignored while a window is open. Exit still clears focus in that case.
		if ( GM.windowlevel == 0 ) {
			table.Clear();
			table.Add("scale", new Vector3(1.1f,1.1f,1.1f));
			table.Add("time", 0.05f);
			table.Add("oncomplete", "ReturnCircle");
			iTween.ScaleTo(gameObject, table);
			focus = true;
		}
	}
	
	void ReturnCircle() {
		table.Clear();
		table.Add("scale", new Vector3(1,1,1));
		table.Add("time", 0.05f);
		
		iTween.ScaleTo(gameObject, table);
	}
	
	public void OnPointerExit(PointerEventData eventData) {
		focus = false;
	}
}
