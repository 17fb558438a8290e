/*
 * Drives one woman's face icon in a UI list, keyed by an index into the player's woman array held
 * by GameManager. Awake finds the HP gauge, and Setup must then run before Update, FixedUpdate or
 * the hover handlers do anything. Hovering enlarges the icon and shows its gauge; holding the left
 * button while hovered makes FixedUpdate strike it every few steps, shaking it and draining HP,
 * while letting go regenerates HP. At zero HP it starts either a boss event or a game-over event
 * and goes inactive. When the woman's type is set to OUT, the icon is flung upward and falls under
 * gravity.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WomanManager : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    int id;
    bool setup;
    bool active;
    bool focus;
    bool attack;
    bool attackMon;

    /// <summary>
    /// The face atlas is a grid of 10 columns by 24 rows in UV space.
    /// </summary>
    float cellWidth = 0.10f;
    float cellHeight = 1f / 24f;

    private static Color ImageColorN = new Color(1, 1, 1, 1);
    private static Color ImageColorB = new Color(0, 0, 0, 0);
    /// <summary>
    /// Subtracted from the vertical velocity once per FixedUpdate, not scaled by frame time.
    /// </summary>
    private static float G = 40; //重力

    public float time;

    Vector3 pos = new Vector3(0, 0, 0);
    Vector3 dir = new Vector3(0, 0, 0);

    int shakecount;
    int shoutcount;

    int MaxHP;
    int HP;

    GameManager GM;

    RawImage ImageFace;
    float Angle;
    GameObject Gauge_HP;

    Slider Gauge_HP_Slider;

    RawImage Image_Shita;

    /// <summary>
    /// One argument table reused for every iTween call, so each call clears it first.
    /// </summary>
    Hashtable table = new Hashtable();

    /// <summary>
    /// Relies on Awake having already found Gauge_HP, which is hidden here.
    /// </summary>
    public void Setup(GameManager gm, int i)
    {
        GM = gm;
        id = i;

        ImageFace = GetComponent<RawImage>();
        Image_Shita = gameObject.FindDeep("Image_Shita").GetComponent<RawImage>();


        int w = GM.playler.woman[id].face_id;
        // Column is face_id % 10 and row is 7 - face_id / 10, shifted by 2/3 into the idle band;
        // the attack band uses no shift and the tongue animation uses 1/3. For example, id 23
        // gives u = 0.3 and v = 5/24 + 16/24 = 21/24.
        ImageFace.uvRect = new Rect(cellWidth * (w % 10), cellHeight * (7 - w / 10) + 2f / 3f, cellWidth, cellHeight);

        // pos mirrors the local position because FixedUpdate writes the transform from pos;
        // starting at zero would snap the icon to its parent's origin.
        pos.x = this.transform.localPosition.x;
        pos.y = this.transform.localPosition.y;
        dir.x = 0;
        dir.y = 0;

        MaxHP = 100;
        HP = MaxHP;

        Image_Shita.enabled = false;
        Gauge_HP.SetActive(false);
        focus = false;
        attack = false;
        active = true;
        setup = true;
        attackMon = false;
    }

    void Awake()
    {
        Gauge_HP = gameObject.FindDeep("Gauge_HP");

        Gauge_HP_Slider = Gauge_HP.GetComponent<Slider>();
    }

    //HPを増減。0を超えたらtrue
    bool AddHP(int val)
    {
        HP += val;
        if (HP < 0) HP = 0;
        if (MaxHP < HP) HP = MaxHP;
        if (0 < HP) return true;
        return false;
    }

    //1フレームに一回呼ばれる
    void Update()
    {
        if (setup == false) return;
        if (active == false) return;
        if (0 < GM.windowlevel) return;        //ウィンドウが出ているとき、処理しない

        // Input is sampled every frame here and consumed in FixedUpdate; an attack needs both the
        // pointer over the icon and the left button held.
        if (focus && Input.GetMouseButton(0)) attack = true;
        else attack = false;
    }

    //一定間隔で呼ばれる
    void FixedUpdate()
    {
        if (setup == false) return;
        if (active == false) return;
        if (0 < GM.windowlevel) return;        //ウィンドウが出ているとき、処理しない

        switch (GM.playler.woman[id].type)
        {
            case (int)TYPE.NONE:
                break;
            case (int)TYPE.P1:
                //攻撃
                if (attack)
                {
                    // attackMon makes the switch to the attack face happen once per stretch of
                    // holding.
                    if (attackMon == false)
                    {
                        int w = GM.playler.woman[id].face_id;
                        ImageFace.uvRect = new Rect(cellWidth * (w % 10), cellHeight * (7 - w / 10), cellWidth, cellHeight);

                        attackMon = true;
                    }
                    // shakecount doubles as the hit cooldown. A hit sets it to 5 and the shake
                    // block counts it down once per step, so the next hit lands five steps later.
                    // From 100 HP, the twentieth hit reaches zero.
                    if (shakecount <= 0)
                    {
                        if (AddHP(-5) == false)
                        {
                            //SE
                            Singleton<SoundPlayer>.instance.playSE("slash003");

                            // At low rumor level, killing the boss rerolls the boss to any id in
                            // 0..79; the roll can land on this id again, and then the boss event
                            // still runs.
                            if (GM.playler.level_rumor <= 1 && GM.playler.witchID == id)
                            {
                                GM.playler.witchID = Random.Range(0, (int)MAX.WOMAN);       //次のボスを設定              
                            }

                            //女性凹みへ移行
                            if (GM.playler.witchID == id) GM.ev.run("Event/bossin");
                            else
                            {
                                GM.playler.state = (int)STATE.OVER;        //state is OVER 
                                GM.ev.run("Event/over1");
                            }

                            // With active false, Update, FixedUpdate and both hover handlers
                            // return at once, so the icon stops moving and ignores the pointer.
                            Gauge_HP.SetActive(false);
                            GM.NM.Escape();
                            active = false;
                        }
                        else
                        {
                            // Weapon levels 1 to 4 pick their own sound; any other level,
                            // including 0, uses the fifth. Slash maps levels to effects the same
                            // way.
                            switch (GM.playler.level_weapon)
                            {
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
                    }
                }
                else
                {
                    //攻撃をやめると回復
                    if (attackMon)
                    {
                        int w = GM.playler.woman[id].face_id;
                        ImageFace.uvRect = new Rect(cellWidth * (w % 10), cellHeight * (7 - w / 10) + 2f / 3f, cellWidth, cellHeight);

                        attackMon = false;
                    }
                    // Regeneration adds 1 per fixed step and is capped by AddHP at MaxHP.
                    if (0 < HP) AddHP(1);
                }
                break;
            case (int)TYPE.P2:
                break;
            case (int)TYPE.P3:
                break;
            // One-shot launch: the type is advanced at once so this runs a single time.
            // Random.Range on ints excludes the top, so the sideways speed is -105 to 90, with an
            // upward speed of 150.
            case (int)TYPE.OUT:
                time = 0;
                gameObject.transform.SetParent(GM.Woman_List_Pt.transform, true);
                dir = new Vector3(Random.Range(-7, 7) * 15, 150, 0);

                GM.playler.woman[id].type = (int)TYPE.OUT+1;
                break;
            // Gravity turns the rise into a fall after four steps (150 - 4 × 40 = -10). The icon
            // spins against its sideways motion until time, summed from GameManager.dtime(),
            // passes 5.
            case (int)TYPE.OUT+1:
                time += 1 * GameManager.dtime();
                Angle += -(dir.x * 0.03f);

                dir.y -= G;

                if (5 < time)
                {
                    GM.playler.woman[id].type = (int)TYPE.OUT+2;
                }

                break;
            case (int)TYPE.OUT+2:
                dir.x = 0;
                dir.y = 0;
                Angle = 0;

                break;
                
            default:
                break;

        }

        // Runs for every type, so pos and Angle keep driving the transform, with velocity scaled
        // by GameManager.dtime().
        this.transform.SetLocalEulerAngleZ(Angle);

        pos.x += dir.x * GameManager.dtime();
        pos.y += dir.y * GameManager.dtime();
        if (shakecount <= 0)
        {
            this.transform.SetLocalPositionX(pos.x);
            this.transform.SetLocalPositionY(pos.y);
            shakecount = 0;
        }
        else
        {
            // The jitter of -5..4 is added on top of pos without changing it, so the icon settles
            // back to pos when shaking ends.
            int random_x = Random.Range(-5, 5);
            int random_y = Random.Range(-5, 5);

            this.transform.SetLocalPositionX(pos.x + random_x);
            this.transform.SetLocalPositionY(pos.y + random_y);
            shakecount--;

        }

        // HP and MaxHP are ints, so the gauge moves in whole percent steps. For example, 37 of
        // 100 shows 37.
        Gauge_HP_Slider.value = HP * 100 / MaxHP;
    }

    public int GetID()
    {
        return id;
    }

    public void DoFocus()
    {
        //拡大
        this.gameObject.transform.SetParent(GM.OutBox.transform, false);
        table.Clear();
        table.Add("scale", new Vector3(1.5f, 1.5f, 1.5f));
        table.Add("time", 0.15f);
        table.Add("oncomplete", "ReturnCircle");
        iTween.ScaleTo(this.gameObject, table);

        Gauge_HP.SetActive(false);
    }

    public void DoByon()
    {
        StartCoroutine(shitaAnim());
    }

    public void Slash()
    {
        Object slashObj;
        switch (GM.playler.level_weapon)
        {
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

        // The effect is created at the icon's world position with z forced to 0 and parented to
        // the icon, keeping that world position.
        GameObject obj = (GameObject)Instantiate(slashObj, new Vector3(this.transform.position.x, this.transform.position.y, 0), Quaternion.identity);
                                           
        obj.transform.SetParent(this.gameObject.transform, true);
    }

    /// <summary>
    /// Switches to the middle face band and grows the tongue image's Y scale by 0.02 per frame for
    /// 50 frames, then sets it to 1. For 300 more frames it flips between strip columns 2 and 1
    /// every third frame. Column 0 shows only while growing, and nothing is reset afterwards.
    /// </summary>
    private IEnumerator shitaAnim()
    {
        int count = 0;
        int index = 0;

        int w = GM.playler.woman[id].face_id;
        ImageFace.uvRect = new Rect(cellWidth * (w % 10), cellHeight * (7 - w / 10) + 1f / 3f, cellWidth, cellHeight);
        Image_Shita.enabled = true;

        GameObject Shita = gameObject.FindDeep("Image_Shita");
        Image_Shita.uvRect = new Rect(index * 1f/3f, 0, 1.0f / 3f, 1);
        while (count < 100)
        {
            Shita.transform.SetLocalScaleY(count * 0.010f);
            count += 2;
            yield return null;
        }
        Shita.transform.SetLocalScaleY(1);

        count = 0;
        while (300 > count)
        {
            if (count % 3 == 0)
            {
                if (index == 0 || index == 1) index = 2;
                else index = 1;
                Image_Shita.uvRect = new Rect(index * 1f / 3f, 0, 1.0f / 3f, 1);
            }
            count ++;
            yield return null;
        }
    }

    /// <summary>
    /// Reparenting keeps the world position; focusID lets other code know which woman is hovered.
    /// </summary>
    public void OnPointerEnter(PointerEventData e)
    {
        if (setup == false) return;
        if (active == false) return;

        //拡大
        table.Clear();
        table.Add("scale", new Vector3(1.5f, 1.5f, 1.5f));
        table.Add("time", 0.15f);
        table.Add("oncomplete", "ReturnCircle");
        iTween.ScaleTo(this.gameObject, table);

        Gauge_HP.SetActive(true);
        GM.NM.Display((int)KIND.WOMAN, id);
        this.gameObject.transform.SetParent(GM.Woman_List_Pt.transform, true);

        GM.playler.focusID = id;
        focus = true;
    }

    /// <summary>
    /// Named as iTween's oncomplete callback, which is found by name on this object; it does
    /// nothing.
    /// </summary>
    void ReturnCircle()
    {
    }
    /// <summary>
    /// Undoes OnPointerEnter: shrinks back, moves to Woman_List, clears focusID to -1 and hides the
    /// name display and gauge.
    /// </summary>
    public void OnPointerExit(PointerEventData e)
    {
        if (active == false) return;

        //縮む
        table.Clear();
        table.Add("scale", new Vector3(1f, 1f, 1f));
        table.Add("time", 0.15f);

        iTween.ScaleTo(this.gameObject, table);

        this.gameObject.transform.SetParent(GM.Woman_List.transform, true);

        GM.playler.focusID = -1;
        GM.NM.Escape();

        focus = false;
        Gauge_HP.SetActive(false);
    }
}
