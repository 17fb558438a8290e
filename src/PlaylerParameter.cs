/*
 * Serializable data for the player's state and settings: a VPos triple for positions, guests
 * grouped into towns, monsters into suburbs, women with status and appearance fields, and the
 * Playler aggregate, plus Config. Constructors fill every slot of the guest, monster, woman, town
 * and suburb arrays with fresh objects, so indexing them needs no null check; the VPos fields and
 * Woman.g are not created here.
 */
using System;
using UnityEngine;

// プレイヤーパラメータ

/// 座標
[Serializable]
public class VPos
{
	public float x;
	public float y;
	public float z;
}

/// 客
[Serializable]
public class Guest {
	public bool enable;		// 有効かどうか
	public Int32 type;		// タイプ
	public float time;
	public VPos pos;
	public VPos dir;
	public int turn;
}

/// 街
[Serializable]
public class Town
{
	public Guest[] guest = new Guest[(int)MAX.GUEST];

	public Town() {
		for (int i=0; i<(int)MAX.GUEST; i++) {
			guest[i] = new Guest();
		}
	}
}

/// 怪物
[Serializable]
public class Monster {
	public bool enable;		// 有効かどうか
	public Int32 type;		// タイプ
	public float HP;	
	public float MaxHP;	
	public int LV;
	public int pow;
	public int money;
	public float time;
	public VPos pos;
	public VPos dir;
	public int turn;

	/// <summary>
	/// Sets stats from LV and refills HP; for example LV 3 gives MaxHP 500, pow 50, money 15 and HP
	/// 500. LV 0 and 1 share the lowest stats, and any other LV keeps the old MaxHP, pow and money
	/// but still refills HP.
	/// </summary>
	public void SetState(){
		switch (LV) {
		case 0:
		case 1:
			MaxHP = 100;
			pow = 10;
			money = 5;
			break;
		case 2:
			MaxHP = 300;
			pow = 30;
			money = 10;
			break;
		case 3:
			MaxHP = 500;
			pow = 50;
			money = 15;
			break;
		case 4:
			MaxHP = 1000;
			pow = 100;
			money = 20;
			break;
		}
		HP = MaxHP;
	}
}

/// 郊外
[Serializable]
public class Suburb
{
	public Monster[] monster = new Monster[(int)MAX.MONSTER];
	
	public Suburb() {
		for (int z=0; z<(int)MAX.MONSTER; z++) {
			monster[z] = new Monster();
		}
	}
}

/// 女性
[Serializable]
public class Woman {
	public Int32 uid;			// 個体識別
	public bool update;		// 更新有無
	public Int32 type;			// タイプ
	public GameObject g;
	// ステータス
	public Int32 age;			// 年齢
	public string firstname = "N";// 名
	public string lastname = "N"; // 姓
	public Int32 job;			// 職業
	public Int32 personality;	// 性格
	public Int32 turf;			// 縄張り
	// 見た目
	public Int32 face_id;		// 絵のID
	public Int32 hair_color;	// 髪の色
	public Int32 body_color;	// 体の色
	public Int32 glass;			// 眼鏡
	public Int32 hair_front;	// 前髪
	public Int32 hair_back;		// 髪型
	public Int32 eye_type;		// 目
	public Int32 shape;			// モザイク
	public Int32 lip_type;		// 唇
	public Int32 face_type;		// 顔
	public Int32 eyelash_type;	// 睫毛
	public Int32 eyelash_u_type;// 睫毛（上）
	public Int32 eye1;			// 顔1
	public Int32 eye2;			// 顔2
	public Int32 eye3;			// 顔3
	public Int32 eye4;			// 顔4
	public Int32 eye5;			// 顔5
	
	public string GetFullName(){
		// Family name first; the defaults give "N N".
		return lastname+" "+firstname;
	}

	/// <summary>
	/// Shallow copy: the strings and the GameObject g are shared with the original, and value
	/// fields are copied.
	/// </summary>
	public Woman Clone() {
		Woman obj = (Woman)this.MemberwiseClone();
		return obj;
	}
}

/// プレイヤー
[Serializable]
public class Playler
{
	public Int32 witchID;			// 憑依先
	public Woman[] woman = new Woman[(int)MAX.WOMAN];
	public Town[] townline = new Town[(int)MAX.TOWNLINE];
	public Suburb[] suburbline = new Suburb[(int)MAX.SUBURBLINE];
	
	public Int32 state;		// ステータス
	public Int32 time;		// 経過時間
	public float HP;		// HP
	
	public Int32 level_rumor;		// うわさスキルレベル
	public Int32 level_weapon;		// 攻撃スキルレベル
	public Int32 level_shield;		// 防御スキルレベル
	public Int32 level_mot;			// 乗っ取り可能次数
	public Int32 money;				// 所持金
	public string NowStamp;			// 現在の状況
	/// <summary>
	/// -1 means no index is set.
	/// </summary>
	public int focusID = -1;		// 視点をあわせた村人のIndex
	public Int32 UniqueCount;		// ユニークキャラ数
	/// <summary>
	/// One entry per town line, sized by MAX.TOWNLINE.
	/// </summary>
	public int[] lineRemark = new int[(int)MAX.TOWNLINE];//　住宅街ごとに値を保持

	// 次元のおもちゃ箱用
	public int[] jd_job = new int[(int)MAX.JOB];
	public int[] jd_turf = new int[(int)MAX.TURF];
	public int[] jd_ageLen = new int[(int)MAX.AGELEN];
	
	/// <summary>
	/// Fills every woman, town line and suburb line slot, and the Town and Suburb constructors in
	/// turn fill their guests and monsters.
	/// </summary>
	public Playler(){
		for(int j=0; j<(int)MAX.WOMAN; j++){
			woman[j] = new Woman();
		}
		for (int i=0; i<(int)MAX.TOWNLINE; i++) {
			townline[i] = new Town();
		}
		for (int i=0; i<(int)MAX.SUBURBLINE; i++) {
			suburbline[i] = new Suburb();
		}
	}
}

/// 設定
[Serializable]
public class Config
{
	public Int32 resolutionMode;		// 解像度設定
	public Int32 messageMode;			// 文字読みスキップ設定
	
	/// <summary>
	/// Each volume defaults to 0.8 and screenMode to 1, while the two mode fields start at 0.
	/// </summary>
	public float volumeBGM = 0.8f;		// BGM音割合
	public float volumeSE = 0.8f;		// SE音割合
	public float volumeVOICE = 0.8f;	// 声音割合
	
	public Int32 screenMode = 1;		// 画面モード
}
