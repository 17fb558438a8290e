/*
 * Runs the home scene: Awake finds the scene's objects by name, stores them on the shared
 * GameManager and loads sound effects and prefabs, then Start either skips the title or shows it.
 * FixedUpdate counts down the player's time, raises the monster level at fixed time marks and
 * starts the game-over events on zero time or HP. Update redraws the clock, money, shop prices,
 * timer text, gauges and pointer effect, and in debug builds maps keys to cheats and test events.
 * Open windows form a stack in LevelWindow indexed by GM.windowlevel; any windowlevel above zero
 * pauses both update loops. The shop, retry, title and quit handlers change GM.playler and GM
 * state directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HomeManager : SceneController 
{
    GameObject CMN;
    GameManager GM;
    Text TextLevel;
    Text TextLevel_Price;
    Text TextWeapon;
    Text TextWeapon_Price;
    Text TextShield;
    Text TextShield_Price;
    Text TextMoney;
    Text Text_Level_Mot;
    Text TextTime;
    GameObject ImageClock;
    /// <summary>
    /// Stack of open windows indexed by GM.windowlevel, so at most five can be open; opening one
    /// when windowlevel is already 5 throws IndexOutOfRangeException.
    /// </summary>
    GameObject[] LevelWindow = new GameObject[5];
    public Slider Gauge_TIME;
    public Slider Gauge_HP_Slider;
    /// <summary>
    /// Id passed to OnClickDiaLogConf, kept so other code can read which entry the confirm dialog
    /// is about.
    /// </summary>
    public int SelectID;

    public HomeManager()
    {

    }

    private void Awake()
    {
        // The object named GameManager must exist and be active when Awake runs, because
        // GameObject.Find only returns active objects.
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        // Stores this manager on GameManager so other code can reach it through GM.HM, as
        // FixedUpdate does for the HP gauge.
        GM.HM = this;

        // Each call registers a key with a sound resource; the keys, such as close001, open001 and
        // beep001, are what playSE is called with later.
        SoundPlayer.instance.LoadSE("voice001", "voice011");
        SoundPlayer.instance.LoadSE("voice002", "169811");
        SoundPlayer.instance.LoadSE("voice003", "voice020");
        SoundPlayer.instance.LoadSE("voice004", "voice021");
        SoundPlayer.instance.LoadSE("point001", "kachi14");
        SoundPlayer.instance.LoadSE("push001", "coin07");
        SoundPlayer.instance.LoadSE("slash001_1", "slash/hit_s03_a");
        SoundPlayer.instance.LoadSE("slash001_2", "slash/hit_s03_b");
        SoundPlayer.instance.LoadSE("slash001_3", "slash/hit_s03_c");
        SoundPlayer.instance.LoadSE("slash001_4", "slash/hit_s03_d");
        SoundPlayer.instance.LoadSE("slash001_5", "slash/hit_s02");
        SoundPlayer.instance.LoadSE("slash002", "hit_p12");
        SoundPlayer.instance.LoadSE("slash003", "hit_s06_r");
        SoundPlayer.instance.LoadSE("slash004", "saku06");

        SoundPlayer.instance.LoadSE("clash001", "gara07");
        SoundPlayer.instance.LoadSE("swing001", "swing29");
        SoundPlayer.instance.LoadSE("bubble001", "jya04");
        SoundPlayer.instance.LoadSE("bubble002", "buble05");
        SoundPlayer.instance.LoadSE("impact001", "gun09_r");
        SoundPlayer.instance.LoadSE("noise001", "noise02");
        SoundPlayer.instance.LoadSE("bom001", "bom25");
        SoundPlayer.instance.LoadSE("open001", "29301");
        SoundPlayer.instance.LoadSE("open002", "191592");
        SoundPlayer.instance.LoadSE("open003", "push50");

        SoundPlayer.instance.LoadSE("close001", "146718");
        SoundPlayer.instance.LoadSE("beep001", "25615");
        SoundPlayer.instance.LoadSE("horror001", "52136");

        //ツールロード
        GM.R_Object_Report = Resources.Load("Prefab/Report");
        GM.R_Object_Caution = Resources.Load("Prefab/Caution");
        GM.R_Object_Remark = Resources.Load("Prefab/Remark");
        GM.R_Object_Coin = Resources.Load("Prefab/Coin");
        GM.R_Object_Slash = Resources.Load("Prefab/Slash");
        GM.R_Object_Slash2 = Resources.Load("Prefab/Slash2");
        GM.R_Object_Slash3 = Resources.Load("Prefab/Slash3");
        GM.R_Object_Slash4 = Resources.Load("Prefab/Slash4");
        GM.R_Object_Slash5 = Resources.Load("Prefab/Slash5");
        GM.R_Object_Reward = Resources.Load("Prefab/Reward");
        GM.R_Object_Bubble = Resources.Load("Prefab/Bubble");
        GM.R_Object_Explosion5 = Resources.Load("Prefab/Explosion5");
        GM.R_Object_Blood = Resources.Load("Prefab/Blood");
        GM.R_Object_Blood2 = Resources.Load("Prefab/blood2");

        // Prefabs are stored on GM before the shared data is created and saved data is loaded, so
        // whatever runs inside these calls can already use them.
        CreateCommonData();
        GM.Load();

        // The lookups that follow use GameObject.Find and FindDeep by name, so every named object
        // must be active at this point; a missing one gives a null result and a
        // NullReferenceException when its component is read.
        GM.SN = GameObject.Find("Scene");
        GM.BaseCanvas = GameObject.Find("BaseCanvas");
        GM.PanelMain = GM.BaseCanvas.FindDeep("Panel_Main").gameObject;
        GM.Title = GM.BaseCanvas.FindDeep("Title").gameObject;
        GM.BaseImage = GM.PanelMain.FindDeep("baseground").GetComponent<Image>();
        GM.Dialog_Conf = GameObject.Find("Dialog_Conf");
        GM.PanelMoneyPI = GM.PanelMain.FindDeep("Panel_Money").GetComponent<PointImpact>();
        GM.WomanBox = GameObject.Find("Woman_Box");
        GM.PanelRumor = GameObject.Find("Panel_Rumor");
        GM.PanelMonster = GameObject.Find("Panel_Monster");
        GM.PanelShop = GameObject.Find("Panel_Shop");
        GM.BagEffect = GameObject.Find("BagEffect");
        GM.MemberRoom = GameObject.Find("MemberRoom");

        GameObject EventWindow = GameObject.Find("Window_Event");
        GM.ev = EventWindow.GetComponent<EventManager>();
        GM.WaitIcon = EventWindow.FindDeep("WaitIcon").gameObject;

        ImageClock = GameObject.Find("Image_Clock");
        Gauge_TIME = GameObject.Find("Gauge_TIME").GetComponent<Slider>();
        Gauge_HP_Slider = GameObject.Find("Panel_Under").FindDeep("Gauge_HP").GetComponent<Slider>();
        GM.FadeBlack = GM.BaseCanvas.FindDeep("Fade_Black").GetComponent<Image>();

        GM.CoinBox = GameObject.Find("CoinBox");
        GM.BossBox = GameObject.Find("BossBox");
        GM.NM = GameObject.Find("Note").GetComponent<NoteManager>();
        GM.FadeBlackBase = GM.BaseCanvas.FindDeep("Fade_Black").GetComponent<Image>();
        GM.DBoxBase = GM.BaseCanvas.FindDeep("DBox").gameObject;
        GM.CautionSpotBase = GM.BaseCanvas.FindDeep("CautionSpot").gameObject;
        GM.FadeBlack = GM.BaseCanvas.FindDeep("Fade_Black").GetComponent<Image>();
        GM.FadeTopRed = GM.BaseCanvas.FindDeep("Fade_TopRed").GetComponent<Image>();

        // The three shop buttons each have a child named Text_Price, so each price text is found
        // under its own button to tell them apart.
        TextMoney = GM.PanelShop.FindDeep("Text_Money_Sum").GetComponent<Text>();
        TextTime = GameObject.Find("Text_Time").GetComponent<Text>();
        Text_Level_Mot = GameObject.Find("Text_Level_Mot").GetComponent<Text>();

        GameObject ButtonLevel = GM.PanelShop.FindDeep("Button_Level").gameObject;
        GameObject ButtonWeapon = GM.PanelShop.FindDeep("Button_Weapon").gameObject;
        GameObject ButtonShield = GM.PanelShop.FindDeep("Button_Shield").gameObject;
        TextLevel = ButtonLevel.FindDeep("Text_Level").GetComponent<Text>();
        TextLevel_Price = ButtonLevel.FindDeep("Text_Price").GetComponent<Text>();
        TextWeapon = ButtonWeapon.FindDeep("Text_Weapon").GetComponent<Text>();
        TextWeapon_Price = ButtonWeapon.FindDeep("Text_Price").GetComponent<Text>();
        TextShield = ButtonShield.FindDeep("Text_Shield").GetComponent<Text>();
        TextShield_Price = ButtonShield.FindDeep("Text_Price").GetComponent<Text>();

        GM.Woman_List = GameObject.Find("Woman_List");
        GM.Woman_List_Pt = GameObject.Find("Woman_List_Pt");
        GM.Film = GM.BaseCanvas.FindDeep("Film").gameObject;
        GM.OutBox = GM.BaseCanvas.FindDeep("OutBox").gameObject;
        GM.town_event = GameObject.Find("Town_Event");
        GM.ImageMouth = GM.BaseCanvas.FindDeep("ImageMouth").gameObject;

        Text Text_Price_Cut0 = GameObject.Find("Button_Cut0").FindDeep("Text_Price").GetComponent<Text>();
        Text Text_Price_Cut1 = GameObject.Find("Button_Cut1").FindDeep("Text_Price").GetComponent<Text>();

        // Both cut buttons show the same fixed price, cast from the MAX enum and followed by the
        // full-width Ｇ.
        Text_Price_Cut0.text = (int)MAX.COST_CUT + "Ｇ";
        Text_Price_Cut1.text = (int)MAX.COST_CUT + "Ｇ";

        GM.Boss = GM.BaseCanvas.FindDeep("Boss").GetComponent<Boss>();
        GM.PointerEffect = GM.BaseCanvas.FindDeep("PointerEffect").gameObject;

        // Static fields, so every Bubble and ButtonImpact instance shares this one GameManager
        // reference.
        Bubble.GM = GM;
        ButtonImpact.GM = GM;

        GM.ButtonSystem = GM.PanelMain.FindDeep("Button_System").gameObject;

        // Every close button under BaseCanvas is rewired to play the close sound and close the top
        // window; RemoveAllListeners only drops listeners added from code, not ones set in the
        // Inspector.
        GameObject[] go = GM.BaseCanvas.FindDeepObjects("Button_Close");
        foreach (GameObject child in go)
        {
            child.GetComponent<Button>().onClick.RemoveAllListeners();
            child.GetComponent<Button>().onClick.AddListener(() =>
            {
                this.OnClickMenuClosePlaySE();
            });
        }

        // The event window is set up only after all of GM's references are assigned, and GM.Init
        // runs last so it sees the whole wired scene.
        GM.ev.Setup(GM);
        GM.FadeBlack.gameObject.SetActive(false);
        
        GM.Init();
    }

    void Start()
    {
        // Start runs after every Awake, so GM is fully wired here; the non-title path restarts a
        // run straight away and hides the title canvas.
        if ( true == Game.NonTitle())
        {
            //タイトルを飛ばしてスタート
            GM.Retry();

            GM.PanelMain.SetActive(true);
            GM.Title.transform.FindChild("Canvas").gameObject.SetActive(false);
        }
        else
        {
            //タイトル
            GM.SetTitle();
        }
    }

    void FixedUpdate()
    {
        // An open window pauses the countdown and the game-over checks.
        if ( 0 < GM.windowlevel)
        {
            return;
        }

        //タイトル画面なら制御無用
        if ( true == GM.IsTitle())
        {
            return;
        }

        // Time drops by one per fixed step. The level checks use equality, so each fires only on
        // the step where time lands exactly on its mark, and only in the home scene; if time is
        // already zero, the time-out event for the current scene runs and the HP check is skipped.
        if ( 0 < GM.playler.time )
        {
            GM.playler.time--;

            if (GM.sceneID == (int)SCENE.HOME)
            {
                if (GM.playler.time == (int)MAX.TIME_R1)
                {
                    GM.CreateReport("MOTUP", 0);
                    GM.playler.level_mot = 2;
                }

                if (GM.playler.time == (int)MAX.TIME_R2)
                {
                    GM.CreateReport("MOTUP", 0);
                    GM.playler.level_mot = 3;
                }

                if (GM.playler.time == (int)MAX.TIME_R3)
                {
                    GM.CreateReport("MOTUP", 0);
                    GM.playler.level_mot = 4;
                }
            }
        }
        else
        {
            //ゲームオーバー
            if (GM.sceneID == (int)SCENE.BOSS)
            {
                GM.ev.run("Event/overTIME_B");
            }
            else
            {
                GM.ev.run("Event/overTIME");
            }

            return;
        }

        // HP at or below zero runs the boss or normal HP game-over event.
        if ( GM.playler.HP <= 0 )
        {
            //ゲームオーバー
            if (GM.sceneID == (int)SCENE.BOSS)
            {
                GM.ev.run("Event/overHP_B");
            }
            else
            {
                GM.ev.run("Event/overHP");
            }

            // Set directly rather than eased by Update, so the bar shows empty at once.
            GM.HM.Gauge_HP_Slider.value = 0;

            return;
        }
    }

    void Update()
    {
        //タイトル中の処理
        if (GM.IsTitle() == true)
        {
            // On the title, Z or Space only shows the mouth image; everything else is skipped,
            // including the debug keys.
            if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Space))
            {
                GM.ImageMouth.SetActive(true);
            }

            return;
        }

        //ウィンドウオープン中はキーコードで戻す
        if (0 < GM.windowlevel)
        {
            //ウィンドウ内で開けないクローズボタンがある場合用、クリック可能か確認
            if (true == GM.EnableClickClose)
            {
                // With a window open, the cancel key closes only the top window, and only while GM
                // allows closing by click.
                if (true == GM.GetCanselKeyDown())
                {
                    OnClickMenuClosePlaySE();

                    return;
                }
            }
            
            return;
        }

        //タイトル画面（CanvasごとFalse）は制御無用
        if ( false == GM.BaseCanvas.activeSelf)
        {
            return;
        }

        // Maps the remaining share of MAX.TIME to a full turn; half of MAX.TIME left gives a 180
        // degree rotation of the clock image.
        float timer = (GM.playler.time / (float)MAX.TIME) * 360.0f;
        ImageClock.transform.rotation = Quaternion.Euler(0, 0, timer);

        TextMoney.text = "" + GM.playler.money + "Ｇ";
        Text_Level_Mot.text = "LV" + GM.playler.level_mot + "";

        //噂の除外
        int costRumor = GM.GetCostRumor();
        TextLevel.text = "噂Lv" + GM.playler.level_rumor + "";
        // A cost of zero or less means no further level can be bought, so "--" is shown;
        // ExclusionHumnan treats the same case as the maximum-level caution.
        if ( 0 < costRumor )
        {
            TextLevel_Price.text = "" + costRumor + "Ｇ";
        }
        else
        {
            TextLevel_Price.text = "--";
        }

        //武器の除外
        int costWeapon = GM.GetCostWeapon();
        TextWeapon.text = "剣Lv" + GM.playler.level_weapon + "";
        if ( 0 < costWeapon )
        {
            TextWeapon_Price.text = "" + costWeapon + "Ｇ";
        }
        else
        {
            TextWeapon_Price.text = "--";
        }

        //盾の除外
        int costShield = GM.GetCostShield();
        TextShield.text = "盾Lv" + GM.playler.level_shield + "";
        if ( 0 < costShield )
        {
            TextShield_Price.text = "" + costShield + "Ｇ";
        }
        else
        {
            TextShield_Price.text = "--";
        }

        //時間の表示 
        int minutes = GM.playler.time / 50 / 60;
        int seconds = GM.playler.time / 50 % 60;
        // Example: time 3075 gives 3075 / 50 = 61, so minutes 1 and seconds 1, padded to "1:01".
        if (seconds < 10)
        {
            TextTime.text = "" + minutes + ":0" + seconds + "";
        }
        else
        {
            TextTime.text = "" + minutes + ":" + seconds + "";
        }

        //ゲージの更新（なめらかにバーが減る）
        float tim = GM.playler.time / (float)MAX.TIME;
        // Moves the bar toward the remaining fraction by at most 100 times GameManager.dtime() per
        // frame instead of jumping.
        Gauge_TIME.value = Mathf.MoveTowards(Gauge_TIME.value, tim, 100 * GameManager.dtime());

        //ゲージの更新（なめらかにバーが減る）
        Gauge_HP_Slider.value = Mathf.MoveTowards(Gauge_HP_Slider.value, GM.playler.HP, 100 * GameManager.dtime());

        //ポインタエフェクトの位置
        GM.WorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // The pointer effect follows the mouse in world space, then each axis is clamped to x
        // between -280 and 280 and y between -180 and 180.
        GM.PointerEffect.transform.SetPositionX(GM.WorldPos.x);
        GM.PointerEffect.transform.SetPositionY(GM.WorldPos.y);
        if (GM.WorldPos.x > 280) GM.PointerEffect.transform.SetPositionX(280);
        if (GM.WorldPos.x < -280) GM.PointerEffect.transform.SetPositionX(-280);
        if (GM.WorldPos.y > 180) GM.PointerEffect.transform.SetPositionY(180);
        if (GM.WorldPos.y < -180) GM.PointerEffect.transform.SetPositionY(-180);

        // Debug keys. T and H use GetKey, so they repeat every frame while held, taking 30 time or
        // 0.5 HP per frame; the others act once per press.
        if (Game.isDebug())
        {
            if (Input.GetKey(KeyCode.T))
            {
                GM.playler.time -= 30;
            }

            if (Input.GetKey(KeyCode.H))
            {
                GM.playler.HP -= 0.5f;
            }

            if (Input.GetKeyDown(KeyCode.M))
            {
                //お金
                GM.playler.money += 50;
            }

            if (Input.GetKeyDown(KeyCode.Y))
            {
                GM.ev.run("Event/overHP");
            }

            if (Input.GetKeyDown(KeyCode.U))
            {
                GM.ev.run("Event/overTIME");
            }

            if (Input.GetKeyDown(KeyCode.I))
            {
                GM.ev.run("Event/clear");
            }

            if (Input.GetKeyDown(KeyCode.O))
            {
                GM.ev.run("Event/bossin");
            }

            if (Input.GetKeyDown(KeyCode.P))
            {
                GM.ev.run("Event/cleartest");
            }

            if (Input.GetKeyDown(KeyCode.X))
            {
                GM.playler.woman[GM.playler.witchID].g.GetComponent<WomanManager>().Slash();
            }

            // Q, W and E raise levels with no cost and no upper limit, unlike the shop methods
            // below.
            if (Input.GetKeyDown(KeyCode.Q))
            {
                GM.playler.level_rumor++;
            }

            if (Input.GetKeyDown(KeyCode.W))
            {
                GM.playler.level_weapon++;
            }

            if (Input.GetKeyDown(KeyCode.E))
            {
                GM.playler.level_shield++;
            }

            // Sets 800 by 600 in the current mode, then flips full screen.
            if (Input.GetKeyDown(KeyCode.A))
            {
                Screen.SetResolution(800, 600, Screen.fullScreen);
                Screen.fullScreen = !Screen.fullScreen;
            }

            if (Input.GetMouseButtonDown(0))
            {
            }

            // Z hides the home panels, starts the boss music and target and switches to the boss
            // scene without running an event.
            if (Input.GetKeyDown(KeyCode.Z))
            {
                GM.PanelMonster.SetActive(false);
                GM.PanelRumor.SetActive(false);
                GM.PanelShop.SetActive(false);
                GM.WomanBox.SetActive(false);
                GM.BaseImage.enabled = false;

                GM.playBGM("battle000");

                //ボス戦内容はすっきり分けます
                GM.Boss.ImageSnakeActive(true);
                GM.Boss.ImageSnakeDarkActive(false);

                //ターゲットを生成
                GM.Boss.CreateTarget();

                GM.ChangeScene((int)SCENE.BOSS);
            }

            if (Input.GetKeyDown(KeyCode.S))
            {
                //ボスの攻撃をされた時の動き
                GM.Boss.DoShakeAnim();
            }

            if (Input.GetKeyDown(KeyCode.C))
            {
                GM.CreateReport("MOTUP", 0);
            }

            // Spawns the blood prefab at this manager's own position.
            if (Input.GetKeyDown(KeyCode.Space))
            {
                Instantiate(GM.R_Object_Blood, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity);
            }

            if (Input.GetKeyDown(KeyCode.R))
            {
                GM.Retry();
            }

            if (Input.GetKeyDown(KeyCode.L))
            {
                // Capped at MAX.LEVEL_MOT, unlike the Q, W and E keys.
                if (GM.playler.level_mot < (int)MAX.LEVEL_MOT) GM.playler.level_mot++;
            }

            if (Input.GetKeyDown(KeyCode.B))
            {
                GM.Boss.DoNeckAnim();

                Instantiate( GM.R_Object_Bubble, new Vector3(35, 78, 0), Quaternion.identity);
            }
        }
    }

    void newMonth()
    {

    }

    void newYear()
    {

    }

    /// <summary>
    /// Pushes a window onto the stack and shows its child named Canvas; the object must have a
    /// child with that exact name.
    /// </summary>
    public void OnClickMenuOpen(GameObject Obj)
    {
        LevelWindow[GM.windowlevel] = Obj;
        LevelWindow[GM.windowlevel].transform.FindChild("Canvas").gameObject.SetActive(true);
        GM.windowlevel++;
    }

    /// <summary>
    /// GameObject.Find only finds active objects, so the named window must already be active for
    /// this to work.
    /// </summary>
    public void OnClickMenuOpen(string objectName)
    {
        OnClickMenuOpen(GameObject.Find(objectName).gameObject);
    }

    /// <summary>
    /// Closes the top window without changing GM.windowlevel itself; GM.CloseMenuWindow or
    /// MenuWindow.Close must lower it. Requires at least one open window, since windowlevel 0 would
    /// index -1.
    /// </summary>
    public void OnClickMenuClose()
    {
        MenuWindow c = LevelWindow[GM.windowlevel - 1].GetComponent<MenuWindow>();
        if (c == null)
        {
            GM.CloseMenuWindow(LevelWindow[GM.windowlevel - 1]);
        }
        else
        {
            c.Close(GM, -1);
        }
    }

    /// <summary>
    /// Ends only because GM.CloseMenuWindow lowers GM.windowlevel on each pass; every window is
    /// closed from the top down, skipping MenuWindow.Close.
    /// </summary>
    public void OnClickMenuCloseAll()
    {
        while (0 < GM.windowlevel)
        {
            GM.CloseMenuWindow(LevelWindow[GM.windowlevel - 1]);
        }
    }

    public void OnClickMenuClosePlaySE()
    {
        SoundPlayer.instance.playSE("close001");

        OnClickMenuClose();
    }

    //メニューアイテムを操作
    public void OnClickMenuItemOpen(string objectName)
    {
        // Only two names are handled; any other name does nothing. Retry opens without a sound.
        if (objectName == "System_List")
        {
            SoundPlayer.instance.playSE("open001");

            OnClickMenuOpen(objectName);
            // Looked up again after opening so the title text and the MenuWindow setup apply to
            // the window that was just pushed.
            GameObject go = GameObject.Find(objectName);
            go.FindDeep("Text_Title").GetComponent<Text>().text = "システム";
            go.GetComponent<MenuWindow>().Set(GM, 1, 0);
        }

        if (objectName == "System_Retry")
        {
            OnClickMenuOpen(objectName);
            GameObject go = GameObject.Find(objectName);
            go.FindDeep("Text_Title").GetComponent<Text>().text = "ゲームオーバー";
            go.GetComponent<MenuWindow>().Set(GM, 1, 0);
        }
    }

    public void OnClickDiaLogConf(string dialogName)
    {
        OnClickDiaLogConf(dialogName, 0);
    }

    public void OnClickDiaLogConf(string dialogName, int cid)
    {
        // Parents the shared dialog under the dialog box with worldPositionStays false, so it
        // keeps its local layout instead of its world position.
        GM.Dialog_Conf.transform.SetParent(GM.DBoxBase.transform, false);
        OnClickMenuOpen(GM.Dialog_Conf);

        SoundPlayer.instance.playSE("open001");

        GameObject Button_t1 = GM.Dialog_Conf.FindDeep("Button_t1").gameObject;
        GameObject Button_t2 = GM.Dialog_Conf.FindDeep("Button_t2").gameObject;
        // Clears the handlers of both buttons, so handlers from an earlier use of the shared
        // dialog do not fire again.
        Button_t1.GetComponent<Button>().onClick.RemoveAllListeners();
        Button_t2.GetComponent<Button>().onClick.RemoveAllListeners();
        Button_t2.transform.FindChild("Text").GetComponent<Text>().text = "やめとく";

        SelectID = cid;

        // Only the Cast_Ext name is listed, and it adds nothing before the dialog is set up.
        switch (dialogName)
        {
            case "Cast_Ext":
            break;
        }

        GM.Dialog_Conf.GetComponent<MenuWindow>().Set(GM, 2, 0);
    }

    public void OnClickCastListOpen()
    {
    }

    /// <summary>
    /// Spawns a caution popup under the caution spot. An id that matches no case still spawns the
    /// popup, but with no sound, color or text.
    /// </summary>
    public void CreateCaution(int id)
    {
        GameObject spot = GM.CautionSpotBase;
        // Parenting with worldPositionStays false keeps the prefab's local layout under the spot.
        GameObject ob = (GameObject)Instantiate(GM.R_Object_Caution, new Vector3(0, 0, 0), Quaternion.identity);
        ob.transform.SetParent(spot.transform, false);

        switch (id)
        {
            case (int)CAUTION.NOMONEY:
                SoundPlayer.instance.playSE("beep001");
                ob.GetComponent<CautionManager>().SetColor(new Color(1, 1, 1, 1.0f));
                ob.GetComponent<CautionManager>().SetText("お金が足りません");
            break;

            case (int)CAUTION.NOUPDATE:
                SoundPlayer.instance.playSE("beep001");
                ob.GetComponent<CautionManager>().SetColor(new Color(1, 1, 1, 1.0f));
                ob.GetComponent<CautionManager>().SetText("LVは最大です");
            break;

            case (int)CAUTION.RUMOR:
                SoundPlayer.instance.playSE("beep001");
                ob.GetComponent<CautionManager>().SetColor(new Color(1, 1, 1, 1.0f));
                ob.GetComponent<CautionManager>().SetText("除外は<color=#FF8300FF>★</color>100％のみ可能です");
                break;
        }
    }

    public void UpdateAll()
    {
    }

    static Dictionary<string, int> ab;
    
    static Dictionary<string, int> ac;
    
    //噂の除外を実行
    public void ExclusionHumnan()
    {
        // A cost above zero means another level can be bought; zero or less gives the
        // maximum-level caution.
        int cost = GM.GetCostRumor();
        if ( 0 < cost)
        {
            //お金足りて下 ok
            if (cost <= GM.playler.money)
            {
                SoundPlayer.instance.playSE("push001");

                // Buying needs cost at or below money: cost 100 with money 100 leaves 0 and raises
                // the level, while money 99 gives the not-enough-money caution.
                GM.playler.money -= cost;
                GM.playler.level_rumor++;
            }
            else
            {
                //お金足りない
                CreateCaution((int)CAUTION.NOMONEY);
            }
        }
        else
        {
            CreateCaution((int)CAUTION.NOUPDATE);
        }
    }
    
    //ウェポンの除外を実行
    public void ExclusionWeapon()
    {
        // Same rules as the rumor purchase, applied to the weapon cost and level.
        int cost = GM.GetCostWeapon();
        if ( 0 < cost)
        {
            //お金足りて下 ok
            if (cost <= GM.playler.money)
            {
                SoundPlayer.instance.playSE("push001");

                GM.playler.money -= cost;
                GM.playler.level_weapon++;
            }
            else
            {
                //お金足りない
                CreateCaution((int)CAUTION.NOMONEY);
            }
        }
        else
        {
            CreateCaution((int)CAUTION.NOUPDATE);
        }
    }

    //盾の除外を実行
    public void ExclusionShield()
    {
        // Same rules as the rumor purchase, applied to the shield cost and level.
        int cost = GM.GetCostShield();
        if (0 < cost)
        {
            //お金足りて下 ok
            if (cost <= GM.playler.money)
            {
                SoundPlayer.instance.playSE("push001");

                GM.playler.money -= cost;
                GM.playler.level_shield++;
            }
            else
            {
                //お金足りない
                CreateCaution((int)CAUTION.NOMONEY);
            }
        }
        else
        {
            CreateCaution((int)CAUTION.NOUPDATE);
        }
    }

    /// <summary>
    /// Types 0 and 1 close the top window first, and type 1 also releases the event pose; other
    /// types skip the close and the sound but still restart and play the home music.
    /// </summary>
    public void OnClickRetry(int type)
    {
        //アクションで分岐。
        switch (type)
        {
            case 0:
                OnClickMenuClose();
                break;

            case 1:
                //念の為に
                GM.ev.ReleasePose();

                OnClickMenuClose();
                break;
        }

        //再スタート
        GM.Retry();

        GM.playBGM("home000");

        switch (type)
        {
            case 0:
            case 1:
                SoundPlayer.instance.playSE("open002");
                break;
        }
    }

    /// <summary>
    /// Types 0 and 1 play the sound and close the top window, type 2 only plays the sound, and type
    /// 3 does neither; every type then resets GM, shows the title and stops the music through
    /// SoundManager.
    /// </summary>
    public void OnClickTitle(int type)
    {
        //アクションで分岐。
        switch( type )
        {
            case 0:
                SoundPlayer.instance.playSE("open002");
                OnClickMenuClose();
                break;

            case 1:
                SoundPlayer.instance.playSE("open002");

                //念の為に
                GM.ev.ReleasePose();

                OnClickMenuClose();
                break;

            case 2:
                SoundPlayer.instance.playSE("open002");
                break;

            case 3:
                break;
        }

        // GM is reset before the title is set up, so the title starts from cleared state.
        GM.Reflash();
        GM.SetTitle();
        SoundManager.Instance.StopBGM();
    }
    
    /// <summary>
    /// Adds 10 money each call, with no cost or limit.
    /// </summary>
    public void ExclusionSearch()
    {
        GM.playler.money += 10;
    }

    //直ぐ落ちます
    public void Shutdown()
    {
        SoundPlayer.instance.playSE("open001");

        // Quit is requested right after the sound starts, so the sound may not finish.
        // Application.Quit does nothing when running in the editor.
        Application.Quit();
    }
}
