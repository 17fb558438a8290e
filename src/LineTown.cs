/*
 * Spawns guests for one town line. After Setup supplies the game manager and line index, each
 * physics step has a 3-in-100 chance to call AppearGuest while no window is open. AppearGuest
 * fills the first free slot in that line's guest array in GM.playler.townline.
 */
using UnityEngine;


public class LineTown : MonoBehaviour {

	int id;
	
	bool setup =false;
	GameManager GM;

	public GameObject HumanBox;
	public GameObject HumanBox_Pt;
	
	/// <summary>
	/// Both update loops do nothing until this runs. The FindDeep lookups need children named
	/// HumanBox and HumanBox_Pt.
	/// </summary>
	public void Setup(GameManager gm, int i) {
		GM = gm;
		id = i;
		
		HumanBox = gameObject.FindDeep("HumanBox").gameObject;
		HumanBox_Pt = gameObject.FindDeep("HumanBox_Pt").gameObject;
		setup = true;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		if ( setup == false ) {
			return;
		}
		
		if ( 0 < GM.windowlevel ) {
			return;
		}
			
		// Random.Range with ints excludes the maximum, so this draws 0..99 and succeeds 3 times in
		// 100.
		if ( Random.Range(0,100) < 3 ) {
			AppearGuest();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if ( setup == false ) {
			return;
		}
		
		if ( 0 < GM.windowlevel ) {
			return;
		}
		
	}
	
	
	public int GetID() {
		return id;
	}
	

	/// <summary>
	/// Returns false without changing anything when all MAX.GUEST slots are enabled. Otherwise the
	/// slot gets turn 2, an x in -140..59, y -60 and zero direction.
	/// </summary>
	public bool AppearGuest() {
		for ( int i=0; i<(int)MAX.GUEST; i++) {
			if ( GM.playler.townline[id].guest[i].enable == false ) {
				GM.playler.townline[id].guest[i].enable = true;
				GM.playler.townline[id].guest[i].turn = 2;
				GM.playler.townline[id].guest[i].pos.x = Random.Range(-140,60);
				GM.playler.townline[id].guest[i].pos.y = -60;
				GM.playler.townline[id].guest[i].pos.z = 0;
				
				GM.playler.townline[id].guest[i].dir.x = 0;
				GM.playler.townline[id].guest[i].dir.y = 0;
				GM.playler.townline[id].guest[i].dir.z = 0;
				
				return true;
			}
		}
		
		return false;
	}
	
}
