/*
 * Spawns monsters on one suburb line. Setup stores the GameManager and the line's index into
 * GM.playler.suburbline and finds the line's boxes. Until Setup is called, and while any window is
 * open, nothing happens; otherwise each fixed step may call AppearMonster, which fills the first
 * free monster slot.
 */
using UnityEngine;

public class LineSuburb : MonoBehaviour 
{
    int id;
    bool setup;
    GameManager GM;
    public GameObject MotBox;
    public GameObject MotBox_Pt;
	
    public void Setup(GameManager gm, int i)
    {
        GM = gm;
        id = i;

        MotBox = gameObject.FindDeep("MotBox").gameObject;
        MotBox_Pt = gameObject.FindDeep("MotBox_Pt").gameObject;

        setup = true;
    }

	void Start () 
    {
    }

    void FixedUpdate()
    {
        if ( false == setup)
        {
            return;
        }

        if (0 < GM.windowlevel)
        {
            return;
        }

        // Range(0, 100) returns 0 to 99, so below 2 is a 2% chance per fixed step.
        if ( UnityEngine.Random.Range(0, 100) < 2 )
        {
            AppearMonster();
        }
    }

    void Update () 
    {
        if ( false == setup)
        {
            return;
        }

        if (0 < GM.windowlevel)
        {
            return;
        }

    }

    public int GetID()
    {
        return id;
    }
     
    /// <summary>
    /// Returns false with no change when all MAX.MONSTER slots are already enabled.
    /// </summary>
    public bool AppearMonster()
    {
        for (int i = 0; i < (int)MAX.MONSTER ; i++)
        {
            if ( false == GM.playler.suburbline[id].monster[i].enable)
            {
                GM.playler.suburbline[id].monster[i].enable = true;
                GM.playler.suburbline[id].monster[i].turn = 1;

                // Integer Range excludes its upper bound, so x falls between -150 and 149; y is
                // fixed at -60.
                GM.playler.suburbline[id].monster[i].pos.x = UnityEngine.Random.Range(-150, 150);
                GM.playler.suburbline[id].monster[i].pos.y = -60;
                GM.playler.suburbline[id].monster[i].pos.z = 0;

                GM.playler.suburbline[id].monster[i].dir.x = 0;
                GM.playler.suburbline[id].monster[i].dir.y = 0;
                GM.playler.suburbline[id].monster[i].dir.z = 0;

                // Level follows level_mot with even odds between it and one below: mot 3 gives 2
                // or 3. Mot 1 and any value outside 1 to 4 give level 1.
                int level = 1;

                //LvMotに合わせて、現在のLVよりちょっと良いのが襲ってくる
                switch (GM.playler.level_mot)
                {
                    case 1:
                        level = 1;
                    break;

                    case 2:
                        if (UnityEngine.Random.value < 0.5f)
                        {
                            level = 1;
                        }
                        else
                        {
                            level = 2;
                        }
                    break;

                    case 3:
                        if (UnityEngine.Random.value < 0.5f)
                        {
                            level = 2;
                        }
                        else
                        {
                            level = 3;
                        }
                    break;

                    case 4:
                        if (UnityEngine.Random.value < 0.5f)
                        {
                            level = 3;
                        }
                        else
                        {
                            level = 4;
                        }
                    break;
                }

                GM.playler.suburbline[id].monster[i].LV = level;

                // SetState runs after LV is assigned, so it sees the new level.
                GM.playler.suburbline[id].monster[i].SetState();
                return true;
            }
        }

        return false;
    }
}
