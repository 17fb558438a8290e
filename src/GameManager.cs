/*
 * Holds the whole game's state and scene wiring: the player record, the face, turf and job tables,
 * and references to panels and prefabs that other components reach through the instance passed to
 * their Setup. Load must run first to fill the tables and name lists. SetFirst then calls Init to
 * randomize every woman and pick the witch, spawns town guests, suburb monsters and the face grid,
 * and copies face-table data onto each woman. Retry clears the spawned objects with Reflash, calls
 * SetFirst again and returns to the home scene. windowlevel counts open menu windows: guests pause
 * while it is above zero, and CloseMenuWindow returns to home when it falls to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

//ゲームの統括管理
public class GameManager : MonoBehaviour {
	public Playler playler = new Playler();
	public Playler dummy_playler = new Playler();
	public Config config = new Config ();
	public bool EnableClickClose = true;

    //全体用変数
    public int windowlevel;
    public int sceneID;
    public float fade;
    public float fadered;
    public GameObject SN;
	public GameObject BaseCanvas;
	public HomeManager HM;
    public GameObject BagEffect;
    public GameObject WaitIcon;
    public GameObject MemberRoom;
    public GameObject PanelMain;
    public GameObject CoinBox;
    public GameObject BossBox;
    public GameObject Title;
    public GameObject WomanBox;
    public GameObject PanelRumor;
	public GameObject PanelMonster;
	public GameObject PanelShop;
	public PointImpact PanelMoneyPI;
	public Image BaseImage;

	//フェードパネルは連動させる
	//右と左は段違いになるため２つ使用
	public Image FadeBlackBase;
	public Image FadeBlackRoom;
	public Image FadeBlack;
	public Image FadeTopRed;
	public GameObject CautionSpotBase;
	public GameObject CautionSpotRoom;
	public GameObject Woman_List;
	public GameObject Woman_List_Pt;
	public GameObject Film;
	public GameObject OutBox;
	public GameObject ButtonSystem;
	public NoteManager NM;
	public EventManager ev;
	public GameObject town_event;
	public GameObject DBoxBase;
	public GameObject DBoxRoom;
	public GameObject Dialog_Conf;
	public GameObject ImageMouth;
	public Boss Boss;

	public GameObject PointerEffect;
	public Vector3 WorldPos;

	public UnityEngine.Object R_Object_Report;
	public UnityEngine.Object R_Object_Caution;
	public UnityEngine.Object R_Object_Remark;
	public UnityEngine.Object R_Object_Coin;
	public UnityEngine.Object R_Object_Slash;
	public UnityEngine.Object R_Object_Slash2;
	public UnityEngine.Object R_Object_Slash3;
	public UnityEngine.Object R_Object_Slash4;
	public UnityEngine.Object R_Object_Slash5;
	public UnityEngine.Object R_Object_Reward;
	public UnityEngine.Object R_Object_Bubble;
	public UnityEngine.Object R_Object_Explosion5;
	public UnityEngine.Object R_Object_Blood;
	public UnityEngine.Object R_Object_Blood2;

    public Table_faces faces = new Table_faces();
    public Table_turfs turfs = new Table_turfs();
    public Table_jobs jobs = new Table_jobs();
    /// <summary>
    /// CreateNameList fills these with the first MAX.FNAME and MAX.SNAME lines of the name text
    /// assets, and the random name pickers index into them.
    /// </summary>
    private string[] FnameList = new string[(int)MAX.FNAME];
    private string[] SnameList = new string[(int)MAX.SNAME];

    /// <summary>
    /// Shared multiplier that dtime applies to frame time, so all dtime-driven motion speeds up
    /// together; at 2, everything moved through dtime runs twice as fast.
    /// </summary>
    public static int speed = 1;

    /// <summary>
    /// Reads the three tables and the name lists; Init and SetFirst index into these, so this has
    /// to run before them.
    /// </summary>
    public void Load()
    {
        faces.Load();
        turfs.Load();
        jobs.Load();

        CreateNameList();
    }

    /// <summary>
    /// Resets the player record for a new game: every level at 1, no money, HP 100, time at
    /// MAX.TIME and no remark on any town line. Each woman gets a random name, age, job and turf.
    /// The witch is then drawn from all women.
    /// </summary>
    public void Init()
    {
		//初期ステータス
		playler.focusID = -1;

		playler.level_rumor	= 1;
		playler.level_weapon= 1;
		playler.level_shield= 1;
		playler.level_mot	= 1;

		playler.money		= 0;
		playler.HP			= 100.0f;
		playler.time		= (int)MAX.TIME;

        //座標の初期化
        playler.state = (int)STATE.NONE;

		for (int i = 0; i < (int)MAX.TOWNLINE; i++)
        {
			playler.lineRemark [i] = 0;
        }

		for (int i = 0; i < (int)MAX.WOMAN; i++)
        {
			playler.woman [i].type = (int)TYPE.NONE;

            //ランダム
			playler.woman [i].firstname = SetRandomFirstName ();
			playler.woman [i].lastname = SetRandomSecondName ();

			// Random.Range with ints excludes the upper bound, so ages run from 20 to 48;
			// GetAgeName later sorts them into 20s, 30s and 40s.
			playler.woman [i].age = UnityEngine.Random.Range (20, 49);
			playler.woman [i].job = UnityEngine.Random.Range (0, jobs.prm.Count);
			playler.woman [i].turf = UnityEngine.Random.Range (0, turfs.prm.Count);
        }

        //消去する情報をロード
        for (int i = 0; i < (int)MAX.JOB; i++)
        {
			playler.jd_job [i] = 0;
        }
        for (int i = 0; i < (int)MAX.TURF; i++)
        {
			playler.jd_turf [i] = 0;
        }
        for (int i = 0; i < (int)MAX.AGELEN; i++)
        {
			playler.jd_ageLen [i] = 0;
        }

        //魔女の決定
		playler.witchID = UnityEngine.Random.Range (0, (int)MAX.WOMAN);

        //魔女に関する情報を一部消去
		playler.jd_job [playler.woman [playler.witchID].job] = -1;
		// Only the witch's job and turf entries are marked -1; every other entry was zeroed above.
		playler.jd_turf [playler.woman [playler.witchID].turf] = -1;
    }

    // Use this for initialization
    void Awake()
    {
    }

    void Start()
    {
        // Caps the game at 60 frames per second, then requests an 800x600 window and turns
        // fullscreen off, so the game starts windowed.
        Application.targetFrameRate = 60;
        // ウィンドウサイズを指定
        Screen.SetResolution(800, 600, Screen.fullScreen);
        Screen.fullScreen = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Frame time scaled by speed. GuestManager calls this from FixedUpdate, where Unity's
    /// Time.deltaTime returns the fixed step length.
    /// </summary>
    public static float dtime()
    {
        return Time.deltaTime * speed;
    }
    public static float FI()
    {
        return 2;
    }

    /// <summary>
    /// Pre-increments the counter in the player record, so the first ID handed out from a zero
    /// counter is 1.
    /// </summary>
    public int GetUniqueID()
    {
        playler.UniqueCount++;
        if (int.MaxValue < playler.UniqueCount)
        {
            playler.UniqueCount = 0;
        }
        return playler.UniqueCount;
    }

    /// <summary>
    /// Adds dec to pVar, clamps the result into [min, max] and returns true when it reaches either
    /// bound, equality included. With pVar 95, dec 10, min 0 and max 100, 105 is clamped to 100 and
    /// the method returns true; with dec 3 it leaves 98 and returns false.
    /// </summary>
    public bool vary(ref int pVar, int dec, int min, int max)
    {
        pVar += dec;
        if (pVar <= min)
        {
            pVar = min;
            return true;
        }
        else if (max <= pVar)
        {
            pVar = max;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Float twin of the int overload, with the same clamp and the same true-at-a-bound result.
    /// </summary>
    public bool vary(ref float pVar, float dec, float min, float max)
    {
        pVar += dec;
        if (pVar <= min)
        {
            pVar = min;
            return true;
        }
        else if (max <= pVar)
        {
            pVar = max;
            return true;
        }
        return false;
    }

    public bool GetCanselKeyDown()
    {
        // The right mouse button acts as cancel.
        return Input.GetMouseButtonDown(1);
    }

    /// <summary>
    /// Records the scene, then toggles the system buttons and the pointer effect for title, home
    /// and boss; any other id only updates sceneID.
    /// </summary>
    public void ChangeScene(int id)
    {
        sceneID = id;

        switch (sceneID)
        {
            case (int)SCENE.TITLE:
                PointerEffect.SetActive(false);
                break;
            case (int)SCENE.HOME:
                ButtonSystem.SetActive(true);
                PointerEffect.SetActive(false);
                break;
            case (int)SCENE.BOSS:
                ButtonSystem.SetActive(false);
                PointerEffect.SetActive(true);
                break;
        }
    }

    public bool IsTitle()
    {
        if (sceneID == (int)SCENE.TITLE)
        {
            return true;
        }
        return false;
    }

    //ランダムネーム用の名前リストを作る
    private void CreateNameList()
    {
		// Spaces are stripped before splitting on newlines. The asset must hold at least MAX.FNAME
		// lines, or the copy loop reads past the array of lines.
		TextAsset asset = (TextAsset)Resources.Load ("Document/first_name_list");
		string texts = asset.text.Replace (" ", String.Empty);

		var lines = texts.Split ('\n');
		for (int i = 0; i < (int)MAX.FNAME; i++)
        {

			FnameList [i] = lines [i];
        }

		asset = (TextAsset)Resources.Load ("Document/second_name_list");
		texts = asset.text.Replace (" ", String.Empty);

		lines = texts.Split ('\n');
		for (int i = 0; i < (int)MAX.SNAME; i++)
        {
			SnameList [i] = lines [i];
        }
    }

    public string SetRandomFirstName()
    {
        int ID = 0;
		// About 30% of draws come from the first 100 entries and the rest from 100 up to MAX.FNAME
		// - 1, so the second range only has entries when the list holds more than 100 names.
		if (UnityEngine.Random.value < 0.3f)
        {
			ID = UnityEngine.Random.Range (0, 100);
        }
        else
        {
			ID = UnityEngine.Random.Range (100, (int)MAX.FNAME);
        }

        if (ID < 0)
        {
            ID = 0;
        }
        if ((int)MAX.FNAME < ID)
        {
            ID = (int)MAX.FNAME;
        }

        return FnameList [ID];
    }

    public string SetRandomSecondName()
    {
        int ID = 0;
		// rate runs from 0 to 99. Under 10 (10%) picks entries 0 to 9, 10 to 49 (40%) picks 10 to
		// 99, and the remaining 50% picks 100 up to MAX.SNAME - 1.
		int rate = UnityEngine.Random.Range (0, 100);
        if (rate < 10)
        {
			ID = UnityEngine.Random.Range (0, 10);
        }
        else if (rate < 50)
        {
			ID = UnityEngine.Random.Range (10, 100);
        }
        else
        {
			ID = UnityEngine.Random.Range (100, (int)MAX.SNAME);
        }
        if (ID < 0)
        {
            ID = 0;
        }
        if ((int)MAX.SNAME < ID)
        {
            ID = (int)MAX.SNAME;
        }

        return SnameList [ID];
    }

    public string GetRandomBirthday()
    {
        // The year stays as ○○. The month is 1 to 12 and the day 1 to 30, because the int Range
        // upper bound is exclusive.
        String str = "○○年 ";
		str += UnityEngine.Random.Range (1, 13)+"月 ";
		str += UnityEngine.Random.Range (1, 31)+"日";
        return str;
    }

    public string GetRandomAddress()
    {
		// rand is 0 or 1, so half the addresses get an extra suffix; for example, 3 × 100 + 7
		// gives 307.
		int rand = UnityEngine.Random.Range (0, 2);
        String str = "○○区 ○○町 ";
		str += UnityEngine.Random.Range (1, 20)+"丁目 ";
		str += UnityEngine.Random.Range (1, 10)+"-";
		str += UnityEngine.Random.Range (1, 10)+"";
        if (rand == 0)
        {
			str = str+"-"+( UnityEngine.Random.Range(1,5)*100 + UnityEngine.Random.Range (1, 20));
        }
        return str;
    }

    public string GetRandomPhone()
    {
        String str = "（***）**** - ";
		// Only the last four digits are random; the area code and middle part stay as a fixed
		// masked pattern.
		str += UnityEngine.Random.Range (1000, 9999);
        return str;
    }

    //段階的に下げていくメッセージを出現させる
    public void CreateReport(string type, int id = 0)
    {
        // Every existing report is told to Move before the new one is created, so older messages
        // step away from the slot the new one takes.
        GameObject[] reports = GameObject.FindGameObjectsWithTag("Report");
        foreach (GameObject g in reports)
        {
            g.GetComponent<ReportManager>().Move();
        }

		GameObject Main = GameObject.Find ("Panel_Main");
		// SetParent with worldPositionStays false keeps (400, 26) as the local position under
		// Panel_Main.
		GameObject report = (GameObject)Instantiate (R_Object_Report, new Vector3 (400.0f, 26.0f, 0.0f), Quaternion.identity);
		report.transform.SetParent (Main.transform, false);

		// A report is still created for an unknown type, just with no text set.
		switch (type) {
		case "TIME":
			report.GetComponent<ReportManager> ().SetText ("deltaTime=" + dtime ());
			break;
		case "MOTUP":
			report.GetComponent<ReportManager> ().SetText ("蛇が強化されました！");
            break;
		}
    }

    /// <summary>
    /// Price of the next rumor level. Levels 1 to 4 have a price, and any other level returns 0.
    /// </summary>
    public int GetCostRumor()
    {
        int cost = 0;

		switch (playler.level_rumor) {
            case 1:
                cost = 60;
                break;
            case 2:
                cost = 130;
                break;
            case 3:
                cost = 270;
                break;
            case 4:
                cost = 600;
                break;
            }

        return cost;
    }

    /// <summary>
    /// Weapon and shield share one price ladder: 30, 60, 150 and 400 for levels 1 to 4, and 0 for
    /// any other level.
    /// </summary>
    public int GetCostWeapon()
    {
        int cost = 0;
		switch (playler.level_weapon) {
            case 1:
                cost = 30;
                break;
            case 2:
                cost = 60;
                break;
            case 3:
                cost = 150;
                break;
            case 4:
                cost = 400;
                break;
            }
        return cost;
    }

    public int GetCostShield()
    {
        int cost = 0;
		switch (playler.level_shield) {
            case 1:
                cost = 30;
                break;
            case 2:
                cost = 60;
                break;
            case 3:
                cost = 150;
                break;
            case 4:
                cost = 400;
                break;
            }
        return cost;
    }

    /// <summary>
    /// Returns a negative value per weapon level, growing from -15 at level 1 to -150 at level 5;
    /// any level outside 1 to 5 gives 0.
    /// </summary>
    public float GetValAttack()
    {
        float val = 0.0f;
		switch (playler.level_weapon) {
        case 1:
			val = -15.0f;
            break;
		case 2:
			val = -30.0f;
            break;
		case 3:
			val = -50.0f;
            break;
		case 4:
			val = -80.0f;
            break;
		case 5:
			val = -150.0f;
            break;
        }
        return val;
    }

    /// <summary>
    /// Returns a negative value per shield level whose size shrinks as the level rises, from -1.5
    /// at level 1 to -0.1 at level 5; any level outside 1 to 5 gives 0.
    /// </summary>
    public float GetValDamage()
    {
        float val = 0.0f;
		switch (playler.level_shield) {
        case 1:
			val = -1.5f;
            break;
		case 2:
			val = -0.8f;
            break;
		case 3:
			val = -0.4f;
            break;
		case 4:
			val = -0.2f;
            break;
		case 5:
			val = -0.1f;
            break;
        }
        return val;
    }

    //ウィンドウを適切に閉じる操作
    public void CloseMenuWindow(GameObject LevelWindow)
    {
		// windowlevel never drops below 0 here, even if more windows are closed than were counted
		// open.
		if (0 < windowlevel) {
			windowlevel--;
        }

        EnableClickClose = true;

		// Only the window's child named Canvas is hidden; the window object itself stays active.
		LevelWindow.transform.FindChild ("Canvas").gameObject.SetActive (false);

        if (IsTitle() == false)
        {
			// Once no windows remain open and the game is not on the title, the scene returns to
			// home unless it is already there.
			if ( windowlevel <= 0	&& sceneID != (int)SCENE.HOME) {
				ChangeScene ((int)SCENE.HOME);
            }
        }
    }

    //カウンタの更新
    public void UpdateScreen()
    {
    }

    /// <summary>
    /// Swaps each slot with a slot chosen at random from itself and the slots after it, so every
    /// permutation of the input is equally likely.
    /// </summary>
    public void Shuffle(int[] deck)
    {
		for (int i = 0; i < deck.Length; i++) {
			var tmp = deck [i];
			var r = UnityEngine.Random.Range (i, deck.Length);
			deck [i] = deck [r];
			deck [r] = tmp;
        }
    }

    public string GetHairColorName(int id)
    {
        string str = string.Empty;

        // Id 5 is redrawn from 0 to 8 up to twice. If 5 comes up both times, it still maps to 黒髪
        // below, the same name as 0.
        if (id == 5)
        {
			id = UnityEngine.Random.Range (0, 9);
        }
        if (id == 5)
        {
			id = UnityEngine.Random.Range (0, 9);
        }

        switch (id)
        {
            case 0:
                str = "黒髪";
                break;
            case 1:
                str = "銀髪";
                break;
            case 2:
                str = "金髪";
                break;
            case 3:
                str = "緑髪";
                break;
            case 4:
                str = "紫髪";
                break;
            case 6:
                str = "茶髪";
                break;
            case 7:
                str = "赤髪";
                break;
            case 8:
                str = "青髪";
                break;
            case 5:
                str = "黒髪";
                break;
        }

        return str;
    }

    public string GetBodyColorName(int id)
    {
        string str = string.Empty;

        switch (id)
        {
            case 0:
                str = "色白";
                break;
            case 1:
				str = "肌は桃色";
                break;
            case 2:
				str = "肌は黄色";
                break;
            case 3:
                str = "色黒";
                break;
        }

        return str;
    }

    public string GetEyeColorName(int id)
    {
        string str = string.Empty;

        switch (id)
        {

            case 0:
				str = "青い瞳";
                break;
            case 1:
				str = "赤い瞳";
                break;
            case 2:
				str = "黒い瞳";
                break;
            case 3:
				str = "黄色い瞳";
                break;
			case 4:
				str = "緑色の瞳";
				break;
        }

        return str;
    }

    public string GetGlassName(int id)
    {
        string str = string.Empty;

        // Any positive id means glasses; zero or negative means none.
        if (0 < id)
        {
            str = "メガネかけてたね。";
        }
        else
        {
            str = "メガネはかけてないね。";
        }

        return str;
    }

    public string GetShapeName(int id)
    {
        string str = string.Empty;

        // Shape values above 50 read as heavy and round-faced, and 50 or below as thin.
        if (50 < id)
        {
            str = "太ってて丸顔だ。";
        }
        else
        {
            str = "痩せて細顔だ。";
        }

        return str;
    }


	public string GetAgeName(int id)
	{
		string str = string.Empty;
		
		if ( id < 30 ) {
			str = "20代";
		} else if (id < 40) {
			str = "30代";
		} else {
			str = "40代";
		}

		return str;
	}

	/// <summary>
	/// Builds a fresh game on the current scene. Init runs first so the women exist before faces
	/// are dealt. Then panels, cuts, boss and notes are set up, guests and monsters are spawned on
	/// every tagged line, and face portraits are laid out.
	/// </summary>
	public void SetFirst()
	{
        //ゲーム設定
        Init();

		//部屋派生
		BaseCanvas.SetActive (true);
		PanelMain.SetActive (true);
		Film.SetActive (false);
		BaseImage.enabled = true;

		NM.Set (this);

		//カット追加
		BaseCanvas.FindDeep ("Button_Cut0", true).GetComponent<Cut> ().Setup (this);
		BaseCanvas.FindDeep ("Button_Cut1", true).GetComponent<Cut> ().Setup (this);

		//ボス
		Boss.Setup (this);


		//初期ステータス処理
		PanelMonster.SetActive (true);
		PanelRumor.SetActive (true);
		PanelShop.SetActive (true);
		WomanBox.SetActive (true);

        Boss.ImageSnakeActive(false);
        Boss.ImageSnakeDarkActive(false);

		//イベント検査
		ButtonSystem.SetActive (true);

		// HM may be unassigned, so the gauges are synced only when it exists.
		if (HM != null) {
			HM.Gauge_TIME.value = playler.time;
			HM.Gauge_HP_Slider.value = playler.HP;
		}

		//通行人を追加
		UnityEngine.Object human_o = Resources.Load ("Prefab/Object_Human");

		GameObject[] obj_arr = GameObject.FindGameObjectsWithTag ("Line_Town");
		int townid = 0;
		// Each town line's index in tag-search order selects playler.townline[townid] and
		// lineRemark[townid].
		foreach (GameObject obj in obj_arr) {
			LineTown tw = obj.GetComponent<LineTown> ();
			tw.Setup (this, townid);

			// Each town line gets MAX.GUEST guests, each bound by index to
			// playler.townline[townid].guest[i]. They start hidden until their Guest record is
			// enabled.
			for ( int i = 0; i < (int)MAX.GUEST; i++) {
				GameObject game_o = (GameObject)Instantiate (human_o, obj.transform.position, Quaternion.identity);
                game_o.transform.SetParent(tw.HumanBox.transform, false);

				GuestManager scr = game_o.GetComponent<GuestManager>();
				scr.Setup (this, tw, townid, i);
            }

			townid++;
		}

		//怪物を追加
		UnityEngine.Object monster_o = Resources.Load ("Prefab/Object_Monster");

		GameObject[] suburb_arr = GameObject.FindGameObjectsWithTag ("Line_Suburb");
		// The counter restarts, so suburb lines are numbered from 0 independently of the town
		// lines.
		townid = 0;
		foreach (GameObject obj in suburb_arr) {
			LineSuburb sb = obj.GetComponent<LineSuburb> ();
			sb.Setup (this, townid);

			for ( int i = 0; i < (int)MAX.MONSTER; i++) {
				GameObject game_o = (GameObject)Instantiate (monster_o, obj.transform.position, Quaternion.identity);
				game_o.transform.SetParent (sb.MotBox.transform, false);

				MonsterManager scr = game_o.GetComponent<MonsterManager>();
				scr.Setup (this, sb, townid, i);
            }

			townid++;
		}

		//顔イメージを作成
		int[] deck = new int[(int)MAX.WOMAN];
		// The shuffled deck gives each woman a distinct face row, so no two women share a face;
		// faces.prm must hold at least MAX.WOMAN rows.
		for (int i = 0; i < (int)MAX.WOMAN; i++)
		{
			deck [i] = i;
		}
		Shuffle (deck);

		for (int i = 0; i < (int)MAX.WOMAN; i++)
		{
			playler.woman [i].type = (int)TYPE.P1;
			playler.woman [i].face_id = deck [i];
			playler.woman [i].hair_color = faces.prm [deck [i]].haircolor;
			playler.woman [i].body_color = faces.prm [deck [i]].body_color;
			playler.woman [i].glass = faces.prm [deck [i]].glass;
			playler.woman [i].hair_front = faces.prm [deck [i]].hair_front;
			playler.woman [i].hair_back = faces.prm [deck [i]].hair_back;
			playler.woman [i].eye_type = faces.prm [deck [i]].eye_type;
			playler.woman [i].shape = faces.prm [deck [i]].shape;
			playler.woman [i].lip_type = faces.prm [deck [i]].lip_type;
			playler.woman [i].face_type = faces.prm [deck [i]].face_type;
			playler.woman [i].eyelash_type = faces.prm [deck [i]].eyelash_type;
			playler.woman [i].eyelash_u_type = faces.prm [deck [i]].eyelash_u_type;
			playler.woman [i].eye1 = faces.prm [deck [i]].eye1;
			playler.woman [i].eye2 = faces.prm [deck [i]].eye2;
			playler.woman [i].eye3 = faces.prm [deck [i]].eye3;
			playler.woman [i].eye4 = faces.prm [deck [i]].eye4;
			playler.woman [i].eye5 = faces.prm [deck [i]].eye5;
		}

		UnityEngine.Object object_o = Resources.Load ("Prefab/Woman_Face");
		for (int i = 0; i < (int)MAX.WOMAN; i++)
		{
			// Portraits form a grid of 8 per row, 51 units apart. Woman 9 sits at column 1, row 1,
			// which gives (-178 + 51, 230 - 51) = (-127, 179).
			GameObject game_o = (GameObject)Instantiate (object_o, new Vector3 (-178 + ( i % 8 ) * 51, 230 + (i/8) * -51, 0), Quaternion.identity);
			game_o.transform.SetParent (Woman_List.transform, false);

			WomanManager scr = game_o.GetComponent<WomanManager>();
			scr.Setup (this, i);
			// The portrait object is stored on the woman, so other code can reach it through
			// playler.
			playler.woman [i].g = game_o;
		}

	}

	//タイトルへ戻る
	public void SetTitle()
	{
		//基本Panelを消去
		PanelMain.SetActive (false);
		// Shows the title and its Canvas child and hides the mouth image before switching the
		// scene id, which also hides the pointer effect.
		Title.SetActive (true);
		Title.transform.FindChild ("Canvas").gameObject.SetActive (true);
		ImageMouth.SetActive (false);
		ChangeScene ((int)SCENE.TITLE);

	}

	//リロード処理
	public void Reflash()
	{
		//基本Panelを表示
		PanelMonster.SetActive (true);
		// Reopens the main panels, then destroys every spawned guest, monster, face portrait,
		// target and bubble by tag; Unity removes destroyed objects after the current frame's
		// update.
		PanelRumor.SetActive (true);
		PanelShop.SetActive (true);
		WomanBox.SetActive (true);

		GameObject[] objs = GameObject.FindGameObjectsWithTag ("Object_Human");
		foreach ( GameObject obj in objs )
		{
			Destroy ( obj );
		}

		objs = GameObject.FindGameObjectsWithTag ("Object_Monster");
		foreach ( GameObject obj in objs )
		{
			Destroy ( obj );
		}

		objs = GameObject.FindGameObjectsWithTag ("Woman_Face");
		foreach ( GameObject obj in objs )
		{
			Destroy ( obj );
		}

		objs = GameObject.FindGameObjectsWithTag ("Target");
		foreach ( GameObject obj in objs )
		{
			Destroy ( obj );
		}

		objs = GameObject.FindGameObjectsWithTag ("Bubble");
		foreach ( GameObject obj in objs )
		{
			Destroy ( obj );
		}
	}

	//リトライによる再スタート
	public void Retry()
    {
		// Clearing runs first so that SetFirst's new guests, monsters and portraits are not added
		// next to the old ones.
		Reflash ();

        //ゲームの初期設定
        SetFirst();

        //アクションを起こす
        ChangeScene((int)SCENE.HOME);
    }
	//メインへ移動
	public void ToMain()
	{
		// Both entry points play the same sound, hide the mouth image and hand control to an event
		// script named by resource path.
		Singleton<SoundPlayer>.instance.playSE ("open002");
		ImageMouth.SetActive (false);
		ev.run("Event/tomain");
	}
	//チュートリアルへ移動
	public void ToTutorial()
	{
		Singleton<SoundPlayer>.instance.playSE ("open002");
		ImageMouth.SetActive (false);
		ev.run("Event/tutorial");
	}

	//ある２点から距離を取得
	public double geoLength(double x1, double y1, double x2, double y2)
	{
		// Euclidean distance; from (0, 0) to (3, 4) it returns 5.
		return System.Math.Sqrt (System.Math.Pow(x2 - x1, 2)+ System.Math.Pow(y2 - y1,2));
	}

	public void playBGM(string name)
	{
		// Names map to SoundManager track indices 0, 1 and 2; any other name leaves the music
		// unchanged.
		switch (name) {
		case "home000":
			SoundManager.Instance.PlayBGM (0);
			break;
		case "battle000":
			SoundManager.Instance.PlayBGM (1);
			break;
		case "town000":
			SoundManager.Instance.PlayBGM (2);
			break;
		}
	}
}
