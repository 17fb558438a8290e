/*
 * Shows a mouse-following note. Set caches the child Text and parks the note off-screen. Display
 * fills the text for a KIND and shows the note. Escape parks it at x -1000 again. While the note
 * is shown, Update moves it to the cursor's world position each frame.
 */
using UnityEngine;

public class NoteManager : MonoBehaviour {
	
	float timer;
	
	GameManager GM;
	
	bool isDisplay = false;
	
	int kind;

	UnityEngine.UI.Text disText;
	
	public void Set(GameManager gm) {
		GM = gm;
		
		disText = this.FindDeep("Text").GetComponent<UnityEngine.UI.Text>();
		
		Escape();
	}
	
	// Use this for initialization
	void Start () {
		transform.SetPositionX( -1000 );
		isDisplay = false;
	}
	
	public void Escape() {
		transform.SetPositionX( -1000 );
		isDisplay = false;
	}
	
	/// <summary>
	/// id is used only for KIND.WOMAN, where it indexes the woman whose job and turf indexes look
	/// up names in GM.jobs and GM.turfs. Any other kind keeps the previous text but still shows the
	/// note.
	/// </summary>
	public void Display(int k, int id=0) {
		kind = k;
		
		switch (kind) {
		case (int)KIND.WOMAN:
			disText.text = "名前 "+GM.playler.woman[id].GetFullName()+"\n年齢 "+GM.playler.woman[id].age+"\n職業 "+GM.jobs.prm[ GM.playler.woman[id].job ].name+"\n住所 "+GM.turfs.prm[ GM.playler.woman[id].turf ].name+ "" ;
			break;
		case (int)KIND.RUMOR:
			disText.text = "噂レベルを上げると\n噂の信憑性を\n高める事ができる。 ";
			break;
		case (int)KIND.WEAPON:
			disText.text = "剣レベルを上げると\n蛇への攻撃力を\n高める事ができる。 ";
			break;
		case (int)KIND.SHIELD:
			disText.text = "盾レベルを上げると\n蛇からのダメージを\n軽減できる。 ";
			break;
		case (int)KIND.CUT1:
			disText.text = "上下、\n蛇女のいない範囲を\nすべて除外できる。 ";
			break;
		case (int)KIND.CUT2:
			disText.text = "左右、\n蛇女のいない範囲を\nすべて除外できる。 ";
			break;
		}
		
		isDisplay = true;
	}
	
	// Update is called once per frame
	void Update () {
		if ( isDisplay == false ) {
			return;
		}
		
		Vector3 target = Camera.main.ScreenToWorldPoint( Input.mousePosition );
		
		// Woman notes sit on the cursor, and the others are offset 65 left and 30 up.
		if ( kind == (int)KIND.WOMAN ) {
			transform.SetPositionX(target.x);
			transform.SetPositionY(target.y);
		} else {
			transform.SetPositionX(target.x-65);
			transform.SetPositionY(target.y+30);
		}

		timer += 100 * GameManager.dtime();

	}

	/// <summary>
	/// Looks up the child Text on each call rather than using disText.
	/// </summary>
	public void SetText(string str) {
		transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text = str;
	}
	
	public void SetColor(Color color) {
		transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().color = color;
	}
}
