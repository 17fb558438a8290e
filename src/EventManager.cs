/*
 * Plays a scripted event from a text resource one line at a time inside the Window_Event canvas.
 * Setup must run first. run then loads the asset, strips every space, splits it on '\n' and calls
 * init. Each Update calls prac, which lets readLine take the next non-comment line only while
 * doRead is set, then passes it to script: plain text becomes a new row widened over frames, and
 * '@' lines run commands. Text widening, fades, holds and scrolls clear doRead to pause the
 * reader; a click, Ctrl, a finished fade, or the hold and scroll handling in FixedUpdate set it
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventManager : MonoBehaviour {
	// ローカルバインド
	GameManager GM;

	/// <summary>
	/// Set by Setup; both update loops do nothing until it is true.
	/// </summary>
	bool setup;

	bool pose;			// ポーズフラグ

	/// <summary>
	/// True from run until end; run ignores new calls while it is set, and Update hides the canvas
	/// when it is false.
	/// </summary>
	bool active;		// 保険
	/// <summary>
	/// The gate between lines: readLine advances only while it is true, and anything that must
	/// finish before the next line clears it through setDoRead(false).
	/// </summary>
	bool doRead;		// 読み込みフラグ

	/// <summary>
	/// Number of text rows placed since the last reset; set uses it to stack each new row 32 units
	/// below the previous one.
	/// </summary>
	int lineCount;

	/// <summary>
	/// 0 when idle; 1 and 3 move GM.fade toward 1, and 2 and 4 move it toward 0, with 3 and 4 using
	/// a step one fifth the size.
	/// </summary>
	int FadeState;
	/// <summary>
	/// 0 when idle; 1 moves GM.fadered toward 1 and 2 toward 0; unlike FadeState it never pauses
	/// reading.
	/// </summary>
	int FadeStateRed;

	TextAsset stageTextAsset;
	string stageData;
	/// <summary>
	/// Script lines split on '\n', so each may still end in '\r'; getOrderID strips that from the
	/// argument it returns.
	/// </summary>
	string[] stArrayData;

	string sLine;
	/// <summary>
	/// Index of the current line in stArrayData; run sets it to -1 so the first readLine lands on
	/// 0.
	/// </summary>
	int stArrayIndex;
	
	char pattern;

	GameObject window_event;
	GameObject canvas;
	GameObject Image_Meswin;
	Object R_EventText;

	/// <summary>
	/// The row created last by set; script widens this parent's width until it matches its text
	/// child.
	/// </summary>
	GameObject EndTextObject;
	RectTransform EndTextRT;
	
	/// <summary>
	/// The Textline child of that row holding the string; its width is the target at which widening
	/// stops.
	/// </summary>
	GameObject EndLineObject;
	RectTransform EndLineRT;

	int TextRoleState;

	/// <summary>
	/// Width currently given to EndTextRT; set resets it to 0 for each new row.
	/// </summary>
	float NowLineWidth;

	/// <summary>
	/// Fixed steps left before reading resumes, counted down in FixedUpdate.
	/// </summary>
	int holdCounter;

	/// <summary>
	/// False after a right click; Update then hides the canvas until a left click sets it back.
	/// </summary>
	bool isViewWindow;

	/// <summary>
	/// Cached by CreateHuman2 from the Object_Human2 tag and reused by DeleteHuman2, createPhoto
	/// and DoShitaAnim.
	/// </summary>
	GameObject[] Object_Human2;// 村人2

	GameObject MoveObject;	// 移動する画像
	/// <summary>
	/// 0 when no scroll runs; otherwise the speed factor, 1 normally and 5 while RollSkipDown is
	/// set.
	/// </summary>
	int MoveState;
	/// <summary>
	/// Sampled in Update (left button or Ctrl held) and read by FixedUpdate to pick the scroll
	/// speed.
	/// </summary>
	bool RollSkipDown;

	void Start() {
	}

	/// <summary>
	/// Must be called before anything else: it binds GM, finds the event canvas and the message
	/// window, and loads the Event_Text prefab that set instantiates; the loops stay idle until it
	/// sets setup.
	/// </summary>
	public void Setup(GameManager gm) {
		GM = gm;

		window_event = GameObject.Find("Window_Event");

		canvas = window_event.transform.FindChild("Canvas").gameObject;

		R_EventText = Resources.Load("Prefab/Event_Text");

		Image_Meswin = GameObjectExtensions.FindDeep(canvas, "Image_Meswin");

		setup = true;
	}

	void FixedUpdate() {
		if (!setup) return;

		if (pose) return;		// ポーズフラグなら返却
		
		if (!active) return;

		// Counts @hold and DoShitaAnim waits down by one per fixed step; for example @hold:50
		// resumes reading after 50 steps.
		if (0 < holdCounter) {
			holdCounter--;
			if (holdCounter <= 0) {
				holdCounter = 0;
				setDoRead(true);
			}
		}

		// Copies GM.fade into the black overlay's alpha on every fixed step while a fade runs;
		// script sets the exact end color when it finishes.
		if (0 < FadeState) {
			GM.FadeBlack.color = new Color(0, 0, 0, GM.fade);
		}
		
		if (0 < FadeStateRed) {
			GM.FadeTopRed.color = new Color(150f/255f, 0, 0, GM.fadered);
		}

		// The speed is chosen again each step from RollSkipDown: Y rises 0.8 per step normally, or
		// 4.0 while held.
		if (0 < MoveState) {
			if (RollSkipDown) {
				MoveState = 5;
			} else {
				MoveState = 1;
			}
			MoveObject.transform.AddPositionY(MoveState*0.8f);
			// Past 510 the scroll stops and the next line is read; the object stays where it
			// stopped.
			if (510 < MoveObject.transform.localPosition.y) {
				MoveState = 0;
				setDoRead(true);
			}
		}
	}

	void Update () {
		if (!setup) return;

		if (pose) return;		// ポーズフラグなら返却
		
		// An inactive event hides the canvas and skips everything below.
		if (active) {
			if (!canvas.activeSelf) {
				canvas.SetActive(true);
			}
		} else {
			// 走っていなければ 
			if (canvas.activeSelf) {
				canvas.SetActive(false);
			}
			return;
		}
		
		// While a scroll runs only input is sampled; prac and script do not run, so no further
		// line is read until FixedUpdate ends the scroll.
		if (0 < MoveState) {
			if (Input.GetMouseButton(0) || Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) {
				RollSkipDown = true;
			} else {
				RollSkipDown = false;
			}
			return;
		}
		
		prac();

		// Applied after prac, so a right or left click handled in script takes effect in the same
		// frame.
		if (isViewWindow) {
			if (!canvas.activeSelf) {
				canvas.SetActive(true);
			}
		} else {
			if (canvas.activeSelf) {
				canvas.SetActive(false);
			}
		}
		
	}

	// ポーズ解除
	public void ReleasePose() {
		pose = false;
	}

	/// <summary>
	/// With isSkip returning false, each frame reads at most one line, and script then runs on
	/// whatever sLine holds, new or not.
	/// </summary>
	int prac() {
		if (!active) return -1;

		if (isSkip()) {
			while(true){
				if(readLine() <= 0) break;
			}
		} else {
			readLine();
		}
		script();
		return -1;
	}

	// 1行読み込む
	int readLine() {
		if (!active) return  -1;
		if (!doRead) return -1;

		int rt = 0;
		stArrayIndex ++;
		sLine = stArrayData[ stArrayIndex ];
		
		// コメント時または、終了時にスルーする処理
		for(int i=0; i<256; ) {
			// 最初の文字
			if (sLine.Length == 0 || sLine[0] == '#') {
				// 空行か#だったら
				stArrayIndex++;
				sLine = stArrayData[ stArrayIndex ];
				continue;
			}
			if (sLine[0] == '%') {
				// %だったら
				stArrayIndex++;
				sLine = stArrayData[ stArrayIndex ];
				continue;
			}
			break;
		}

		// 命令文以外ならセットする
		if (!isOrder()) {
			set(sLine);
			lineCount++;
			rt = 1;
		}
		return rt;
	}

	/// <summary>
	/// Ignored while an event is active. Every ' ' character is removed before splitting, including
	/// inside text lines, so displayed text carries none.
	/// </summary>
	public void run(string filePath) {
		if (active) return;
		// ファイル取得
		stageTextAsset = Resources.Load( filePath ) as TextAsset;
		stageData = stageTextAsset.text;
		// 空白文字を消去
		stageData = stageData.Replace( " " ,string.Empty);
		// 行ごとに格納
		stArrayData = stageData.Split( '\n' );

		sLine = string.Empty;

		stArrayIndex = -1;

		active = true;
		doRead = true;
		lineCount = 0;

		// init resets the per-event state and raises GM.windowlevel, which end lowers again.
		init();
	}

	// 終了する
	void end() {
		if (!active) return;
		
		active = false;
		doRead = false;
		GM.EnableClickClose = true;
		GM.windowlevel --;
	}

	void resetSaveLine() {
		cleanText();
		lineCount = 0;
	}
	
	// 命令文判定
	bool isOrder(string scriptname) {
		if (sLine[0] == '@' && 0 <= sLine.IndexOf(scriptname)) return true;
		return false;
	}
	
	bool isOrder() {
		if (sLine[0] == '@') return true;
		return false;
	}

	string getOrderID(int rv) {
		string[] splitText = sLine.Split(':');
		splitText[rv+1] = splitText[rv+1].Replace("\r", string.Empty);
		return splitText[rv+1];
	}
	
	int getSaveLineCount() {
		return lineCount;
	}

	bool isActive(){
		return active;
	}

	/// <summary>
	/// Also replaces sLine with a single space, so script, which runs every frame on sLine, treats
	/// it as plain text and does not repeat the command just executed while reading is paused.
	/// </summary>
	void setDoRead(bool flg) {
		sLine = " ";
		doRead = flg;
	}

	bool getDoRead() {
		return doRead;
	}

	// フィールド初期化関連
	void init() {
		MoveState = 0;
		FadeStateRed = 0;
		FadeState = 0;
		holdCounter = 0;
		isViewWindow = true;
		
		Image_Meswin.SetActive(false);

		GM.EnableClickClose = false;
		GM.windowlevel ++;
	}

	bool isSkip(){
		return false;
	}

	/// <summary>
	/// Instantiates a row under the canvas at x -378 and y -237 - 32 * lineCount, so row 0 sits at
	/// -237 and row 2 at -301, starting at width 0 for script to widen.
	/// </summary>
	void set(string line) {
		//ゲームオブジェクトの作成
		GameObject EventText = (GameObject)Instantiate(R_EventText, new Vector3(-378, -237 + (-32)*lineCount, 0), Quaternion.identity);
		
		NowLineWidth = 0;

		EventText.transform.SetParent(canvas.transform, false);
		
		EndTextObject = EventText;
		EndTextRT = EndTextObject.GetComponent<RectTransform>();
		EndTextRT.sizeDelta = new Vector2(NowLineWidth, 100f);
		
		EndLineObject = EndTextObject.transform.FindChild("Textline").gameObject;
		EndLineObject.GetComponent<Text>().text = line;
		EndLineRT = EndLineObject.GetComponent<RectTransform>();

		// Starts widening unless a skip is already in force.
		if(TextRoleState != 2) TextRoleState = 1;
	}

	/** タグでつけられたオブジェクトをすべて削除する */
	void cleanText() {
		// すべての "tagname" ゲームオブジェクトを消去
		GameObject[] EndText;
		
		// tagnameをもつゲームオブジェクトをすべてEndTextにセット
		EndText = GameObject.FindGameObjectsWithTag("Textline");
		
		foreach(GameObject d in EndText)	{
			// すべてのゲームオブジェクトの消去
			Destroy(d);
		}
	}

	/// <summary>
	/// Runs once per frame after prac. The first branch widens a text row or continues on the blank
	/// left by setDoRead, the second waits for input or a fade while reading is paused, the red
	/// fade steps on its own, and then an order line, if any, is executed.
	/// </summary>
	void script() {
		// 命令文ではない　かつ　テキスト表示状態のときは文字を送る
		if (!isOrder() && 0 < TextRoleState) {
			// Keeps widening while the row is narrower than its text; the zero check gives a fresh
			// row at least one step even before the text's width exceeds 0. Reading stays paused
			// until the row catches up, then the next line follows without waiting for input.
			if (NowLineWidth == 0 || EndTextRT.rect.width < EndLineRT.rect.width) {
				NowLineWidth += 1500 * GameManager.dtime();
				EndTextRT.sizeDelta = new Vector2(NowLineWidth, 100f);

				//左クリック　又は、Ctrlキーでスキップ
				if (Input.GetMouseButtonDown(0) || Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) {
					TextRoleState = 2;
				}
				
				if (TextRoleState == 2) {
					NowLineWidth = EndLineRT.rect.width;
					EndTextRT.sizeDelta = new Vector2(NowLineWidth, 100f);
				}

				setDoRead(false);
			} else {
				setDoRead(true);
			}
		} else {
			// メインのイベント進行処理 
			if (isViewWindow && !getDoRead()) {
				
				// A right click hides the window and keeps reading paused; the left-click check
				// further down shows it again.
				if (Input.GetMouseButtonDown(1)){
					isViewWindow = false;
					setDoRead(false);
				} else if (FadeState == 1) {
					if (GM.vary(ref GM.fade, 0.05f, 0, 1)) {
						FadeState = 0;
						GM.FadeBlack.color = new Color(0, 0, 0, 1);
						setDoRead(true);
					}
				} else if (FadeState == 2) {
					if (GM.vary(ref GM.fade, -0.05f, 0, 1)) {
						FadeState = 0;
						GM.FadeBlack.color = new Color(0, 0, 0, 0);
						GM.FadeBlack.gameObject.SetActive(false);
						setDoRead(true);
					}
				} else if (FadeState == 3) {
					if (GM.vary(ref GM.fade, 0.01f, 0, 1)) {
						FadeState = 0;
						GM.FadeBlack.color = new Color(0, 0, 0, 1);
						setDoRead(true);
					}
				} else if (FadeState == 4) {
					if (GM.vary(ref GM.fade, -0.01f, 0, 1)) {
						FadeState = 0;
						GM.FadeBlack.color = new Color(0, 0, 0, 0);
						GM.FadeBlack.gameObject.SetActive(false);
						setDoRead(true);
					}
				} else if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) {
					isViewWindow = true;
					setDoRead(true);
				} else if (Input.GetMouseButtonDown(0) && holdCounter <= 0) {
					isViewWindow = true;
					setDoRead(true);
				}
			}
		}
			
		// The red overlay fades alongside reading; faderedout uses a smaller step than faderedin.
		if (FadeStateRed == 1) {
			if (GM.vary(ref GM.fadered, 0.0035f, 0, 1)) {
				FadeStateRed = 0;
				GM.FadeTopRed.color = new Color(150f/255f, 0, 0, 1);
			}
		} else if (FadeStateRed == 2) {
			if (GM.vary(ref GM.fadered, -0.01f, 0, 1)) {
				FadeStateRed = 0;
				GM.FadeTopRed.color = new Color(150f/255f, 0, 0, 0);
				GM.FadeTopRed.gameObject.SetActive(false);
			}
		}
		
		// Brings back a window hidden by a right click.
		if ((!isViewWindow) && Input.GetMouseButtonDown(0)){
			isViewWindow = true;
		}

		// 命令文以外であれば返却
		if (!isOrder()) return;

		// Each command runs once: those that pause call setDoRead(false), which also blanks sLine,
		// and the rest leave doRead set so the next frame reads on.
		if (isOrder("end")) {
			end();
		} else if (isOrder("please")) {
			// Stops widening and waits for a click, with GM.WaitIcon placed 12 units right of the
			// last row's text and 2 units lower.
			TextRoleState = 0;
			setDoRead(false);
			GM.WaitIcon.transform.localPosition = new Vector3(EndLineRT.rect.width + EndTextObject.transform.localPosition.x + 12, EndTextObject.transform.localPosition.y - 2,  0);
		} else if (isOrder("reset")) {
			Singleton<SoundPlayer>.instance.playSE("point001");
			resetSaveLine();
			GM.WaitIcon.transform.SetPositionX(9999);
		} else if (isOrder("windowlevel")) {
			// Adds a signed argument; for example @windowlevel:-1 lowers the level by one.
			GM.windowlevel += int.Parse(getOrderID(0));
		} else if (isOrder("pose")) {
			pose = true;
		} else if (isOrder("hold")) {
			// Pauses reading for the given number of fixed steps; FixedUpdate resumes it.
			holdCounter = int.Parse(getOrderID(0));
			setDoRead(false);
		} else if (isOrder("PlayBGM")) {
			GM.playBGM(getOrderID(0));
		} else if (isOrder("playSE")) {
			Singleton<SoundPlayer>.instance.playSE(getOrderID(0));
		} else if (isOrder("StopImmediatelyBGM")) {
			SoundManager.Instance.StopBGM();
		} else if (isOrder("start_ceremony")) {
			GameObject CeremonyObject = GameObject.Find("Ceremony");
			CeremonyObject.transform.FindChild("Canvas").gameObject.SetActive(true);
		} else if (isOrder("close_ceremony")) {
			GameObject CeremonyObject = GameObject.Find("Ceremony");
			CeremonyObject.transform.FindChild("Canvas").gameObject.SetActive(false);
		} else if (isOrder("start_callmember")) {
		} else if (isOrder("close_callmember")) {
		} else if (isOrder("flim")) {
			// Argument 0 hides GM.Film and any other number shows it; the same 0-or-other rule
			// holds for ClickClose, WindowActive, TownActive, DrawImage, ImageText and
			// TutorialFlame.
			if (int.Parse(getOrderID(0)) == 0) {
				GM.Film.SetActive(false);
			} else {
				GM.Film.SetActive(true);
			}
		} else if (isOrder("DoFocus")) {
			GM.playler.woman[GM.playler.witchID].g.GetComponent<WomanManager>().DoFocus();
		} else if (isOrder("DoByon")) {
			GM.playler.woman[GM.playler.witchID].g.GetComponent<WomanManager>().DoByon();
		} else if (isOrder("fadeout")) {
			// Black fade commands activate the overlay, set its starting color and pause reading;
			// script steps GM.fade and FixedUpdate copies it into the alpha.
			FadeState = 1;
			GM.FadeBlack.gameObject.SetActive(true);
			setDoRead(false);
			GM.FadeBlack.color = new Color(0, 0, 0, 0);
		} else if (isOrder("fadein")) {
			FadeState = 2;
			GM.FadeBlack.gameObject.SetActive(true);
			setDoRead(false);
			GM.FadeBlack.color = new Color(0, 0, 0, 1);
		} else if (isOrder("fadeslowout")) {
			FadeState = 3;
			GM.FadeBlack.gameObject.SetActive(true);
			setDoRead(false);
			GM.FadeBlack.color = new Color(0, 0, 0, 0);
		} else if (isOrder("fadeslowin")) {
			FadeState = 4;
			GM.FadeBlack.gameObject.SetActive(true);
			setDoRead(false);
			GM.FadeBlack.color = new Color(0, 0, 0, 1);
		} else if (isOrder("faderedout")) {
			// Red fades do not pause reading, so the script continues while they run.
			FadeStateRed = 1;
			GM.FadeTopRed.gameObject.SetActive(true);
			GM.FadeTopRed.color = new Color(150f/255f, 0, 0, 0);
		} else if (isOrder("faderedin")) {
			FadeStateRed = 2;
			GM.FadeTopRed.gameObject.SetActive(true);
			GM.FadeTopRed.color = new Color(150f/255f, 0, 0, 1);
		} else if (isOrder("retry")) {
			GM.Retry();
		} else if (isOrder("system")) {
			GM.HM.OnClickMenuItemOpen("System_Retry");
		} else if (isOrder("ClickClose")) {
			if (int.Parse(getOrderID(0)) == 0) {
				GM.EnableClickClose = false;
			} else {
				GM.EnableClickClose = true;
			}
		} else if (isOrder("BossIn")) {
			GM.PanelMonster.SetActive(false);
			GM.PanelRumor.SetActive(false);
			GM.PanelShop.SetActive(false);
			GM.WomanBox.SetActive(false);
			GM.BaseImage.enabled = false;
			GM.Boss.ImageSnakeActive(true);
		} else if (isOrder("BattleIn")) {
			GM.playBGM("battle000");
			GM.Boss.ImageSnakeDarkActive(false);
			GM.ChangeScene((int)SCENE.BOSS);
			GM.Boss.CreateTarget();
		} else if (isOrder("ClearBoss")) {
			// Destroys every Target and Bubble object, then turns off GM.PointerEffect and
			// re-enables GM.BaseImage, which BossIn disabled.
			GameObject[] targets = GameObject.FindGameObjectsWithTag("Target");
			foreach(GameObject t in targets)	{
				Destroy(t);
			}
			GameObject[] bubbles = GameObject.FindGameObjectsWithTag("Bubble");
			foreach(GameObject b in bubbles)	{
				Destroy(b);
			}
			GM.PointerEffect.SetActive(false);
			GM.BaseImage.enabled = true;
		} else if (isOrder("TargetAttention")) {
			GameObject[] targets = GameObject.FindGameObjectsWithTag("Target");
			foreach(GameObject t in targets)	{
				t.GetComponent<Target>().Attention();
			}
		} else if (isOrder("NoteEscape")) {
			GM.NM.Escape();
		} else if (isOrder("StartMain")) {
			GM.Retry();
			GM.PanelMain.SetActive(true);
			GM.Title.transform.FindChild("Canvas").gameObject.SetActive(false);
		} else if (isOrder("StartTitle")) {
			GM.HM.OnClickTitle(3);
		} else if (isOrder("WindowActive")) {
			if (int.Parse(getOrderID(0)) == 0) {
				Image_Meswin.SetActive(false);
			} else {
				Image_Meswin.SetActive(true);
			}
		} else if (isOrder("TownActive")) {
			if (int.Parse(getOrderID(0)) == 0) {
				GM.town_event.transform.FindChild("Canvas").gameObject.SetActive(false);
			} else {
				GM.town_event.transform.FindChild("Canvas").gameObject.SetActive(true);
			}
		} else if (isOrder("CreateHuman2")) {
			Object obj = Resources.Load("Prefab/Object_Human2");
			// For each object tagged Town_Flame, ten Object_Human2 instances are parented to it
			// and set up with that object's index in the tag search and human ids 0 to 9; three
			// such objects give 30 instances with town ids 0 to 2.
			GameObject[] flames = GameObject.FindGameObjectsWithTag("Town_Flame");
			int _townid = 0;
			foreach(GameObject g in flames)	{
				for (int i=0; i<10; i++) {
					GameObject ObjectTown2 = (GameObject)Instantiate(obj, g.transform.position, Quaternion.identity);
					ObjectTown2.transform.SetParent(g.transform, false);
					ObjectTown2.GetComponent<GuestManager2>().Setup(GM, _townid, i);
					ObjectTown2.GetComponent<GuestManager2>().createGuest();
				}
				_townid++;
			}
			
			Object_Human2 = GameObject.FindGameObjectsWithTag("Object_Human2");
		} else if (isOrder("DeleteHuman2")) {
			foreach(GameObject t in Object_Human2)	{
				Destroy(t);
			}
		} else if (isOrder("createPhoto")) {
			// Arguments are the town id and then the human id; every cached human matching both
			// gets a photo tilted by Random.Range(-15, 15), an int from -15 to 14, and a sound is
			// played.
			int _townid = int.Parse(getOrderID(0));
			int _humanid = int.Parse(getOrderID(1));
			foreach(GameObject t in Object_Human2)	{
				GuestManager2 gm = t.GetComponent<GuestManager2>();
				if (gm.GetTownID() == _townid && gm.GetHumanID() == _humanid) {
					gm.SetPhoto(true);
					gm.SetPhotoRot(Random.Range(-15, 15));
					gm.SetPhotoImageRandom();
					Singleton<SoundPlayer>.instance.playSE("swing001");
				}
			}
		} else if (isOrder("DrawImage")) {
			string objectname = getOrderID(0);
			int _isactive = int.Parse(getOrderID(1));
			GameObject ActiveObject = GameObjectExtensions.FindDeep(GM.BaseCanvas, objectname, true);
			if (_isactive == 0) {
				ActiveObject.SetActive(false);
			} else {
				ActiveObject.SetActive(true);
			}
		} else if (isOrder("ImageText")) {
			string objectname = getOrderID(0);
			int _isactive = int.Parse(getOrderID(1));
			GameObject ActiveObject = GameObjectExtensions.FindDeep(GM.BaseCanvas, "Image_Text"+objectname, true);
			if (_isactive == 0) {
				ActiveObject.SetActive(false);
			} else {
				ActiveObject.SetActive(true);
			}
		} else if (isOrder("ImpactImageT")) {
			string objectname = getOrderID(0);
			GameObject ActiveObject = GameObjectExtensions.FindDeep(GM.BaseCanvas, "Image_Text"+objectname);
			ActiveObject.GetComponent<ImageText>().Impact();
		} else if (isOrder("DoShitaAnim")) {
			int _townid = int.Parse(getOrderID(0));
			int _humanid = int.Parse(getOrderID(1));
			foreach(GameObject t in Object_Human2)	{
				GuestManager2 gm = t.GetComponent<GuestManager2>();
				if (gm.GetTownID() == _townid && gm.GetHumanID() == _humanid) {
					gm.DoShitaAnim();
				}
			}
			// Waits 5 fixed steps after starting the animation before reading on.
			holdCounter = 5;
			setDoRead(false);
		} else if (isOrder("TutorialIn")) {
			// TutorialIn and TutorialOut both hide all ten frames, so TutorialFlame commands
			// always start with none shown.
			GameObject TutorialObject = GameObjectExtensions.FindDeep(GM.BaseCanvas, "Tutorial", true);
			TutorialObject.SetActive(true);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlameA", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlameB", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlameC", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame1", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame2", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame3", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame4", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame5", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame6", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame7", true).SetActive(false);
		} else if (isOrder("TutorialOut")) {
			GameObject TutorialObject = GameObjectExtensions.FindDeep(GM.BaseCanvas, "Tutorial", true);
			TutorialObject.SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlameA", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlameB", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlameC", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame1", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame2", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame3", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame4", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame5", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame6", true).SetActive(false);
			GameObjectExtensions.FindDeep(TutorialObject, "TutorialFlame7", true).SetActive(false);
		} else if (isOrder("TutorialFlame")) {
			string objectname = getOrderID(0);
			int _isactive = int.Parse(getOrderID(1));
			GameObject ActiveObject = GameObjectExtensions.FindDeep(GM.BaseCanvas, "TutorialFlame"+objectname, true);
			if (_isactive == 0) {
				ActiveObject.SetActive(false);
			} else {
				ActiveObject.SetActive(true);
			}
		} else if (isOrder("CureInit")) {
			GM.Boss.CureInit();
		} else if (isOrder("MoveObject")) {
			// Argument 0 hides the object and reads on at once; any other value shows it and
			// starts the scroll, which pauses reading until FixedUpdate sees its local y pass 510.
			string objectname = getOrderID(0);
			int _isactive = int.Parse(getOrderID(1));
			if (_isactive == 0) {
				MoveObject = GameObjectExtensions.FindDeep(GM.BaseCanvas, objectname, true);
				MoveState = 0;
				MoveObject.SetActive(false);
				setDoRead(true);
			} else {
				MoveObject = GameObjectExtensions.FindDeep(GM.BaseCanvas, objectname, true);
				MoveObject.SetActive(true);
				MoveState = 1;
				setDoRead(false);
			}
		}
	}
}
