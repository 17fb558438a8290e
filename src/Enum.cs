/*
 * Integer-backed enums that act as shared codes and limits; callers cast members to int and
 * compare them with int fields, as the woman icon code does with TYPE, STATE, KIND and MAX.
 */
using UnityEngine;

enum SCENE : int
{
    TITLE = 0,
    HOME = 1,
    BOSS = 2,
}

enum FLOW : int
{
    NONE = 0,
    P1 = 1,
    P2 = 2,
    P3 = 3
}

enum RUN : int
{
    NORMAL = 0,     //通常
    NONTITLE = 1,  //タイトル無し
}

enum MODE : int
{
    NORMAL = 0,     //通常モード
    DEBUG = 1,      //デバッグモード
}

/// <summary>
/// OVER is written to the player's state when a woman who is not the current boss runs out of HP.
/// </summary>
enum STATE : int
{
    NONE = 0,
    OVER = 1,
}

enum VERSION : int
{
    TRIAL = 0,
    PRODUCT = 1
}

/// <summary>
/// The icon code moves a woman through OUT, OUT+1 and OUT+2; those last two are 5 and 6, the same
/// numbers as DOWN and DELETE.
/// </summary>
enum TYPE : int
{
    NONE = 0,
    P1 = 1,
    P2 = 2,
    P3 = 3,
    OUT = 4,
    DOWN = 5,
    DELETE = 6,
}

enum CAUTION : int
{
    NOMONEY = 0,
    NOUPDATE = 1,
    RUMOR = 2,
}

enum MENUTYPE : int
{
    STATUS = 0,
    ITEM = 1,
    DIALOG = 2,
    ROOM = 3,
    LIST = 4,
}

enum REM_TYPE : int
{
    NONE = 0,
    AGE = 1,
    JOB = 2,
    TURF = 3,
}

enum KIND : int
{
    NONE = 0,
    WOMAN = 1,
    RUMOR = 2,
    WEAPON = 3,
    SHIELD = 4,
    CUT1 = 5,
    CUT2 = 6,
}

enum GT_FLOW : int
{
    NONE = 0,
    SET = 1,          //＊初期セット そこから上へ行く
    UP = 2,           //上昇する
    WALK = 3,         //＊歩く
    DOWN = 4,         //＊落下中
    INIT = 5,         //初期化
    AFTER = 6,        //フレーム後、処理
    RUN = 7,
    UAL = 8,
    DROP = 9,
}

/// <summary>
/// WOMAN is the exclusive upper bound when a new boss is drawn, so boss ids fall in 0 to 79; HP is
/// 100, the same maximum the icon code sets on itself.
/// </summary>
enum MAX : int
{
    //DB
    WOMAN = 80,
    TOWNLINE = 2,
    SUBURBLINE = 2,
    REMARK = 1,
    JOB = 21,
    TURF = 11,
    AGELEN = 3, //最大個人数
    REMAIN = 3,  //現在の販売数

    //ゲーム
    MONSTER = 5,    //モンスター数
    GUEST = 10,      //最大客数＋汚れの数5
    LEVEL_MOT = 4,
    LEVEL_RUMOR = 4,
    TIME = 9000,   //通常の時間
    TIME_R1 = 7000, //任意後の時間
    TIME_R2 = 4500, //任意後の時間2
    TIME_R3 = 2000, //任意後の時間3

    COST_CUT = 400,

    HP = 100,

    EYE_COLOR = 5,
    WINLEVEL = 5,
    SAVEDATA = 12,  //セーブファイル数

    RANK = 4,  //ランク数

    FNAME = 999,
    SNAME = 999,

    HAIR_FRONT = 31,
    HAIR_BACK = 21,

    GLASS = 3,  //メガネの種類

    BODY_COLOR = 4,     //ボディ色の種類
    HAIR_COLOR = 9,  //髪色の数
    GLASS_COLOR = 5,     //メガネのフレーム色数
    EYE_TEX = 9,     //目のテクスチャ数
    EYELASH_TEX = 6,     //まつ毛テクスチャ数
    EYELASH_U_TEX = 7,   //上まつ毛テクスチャ数
    LIP_TEX = 3,     //口紅のテクスチャ数
    FACE_TEX = 5,    //顔テクスチャの数
    RENOVATION = 12,   // リノベーション
}

enum VAL : int
{
    LOYALTY_ASSIST = 90,	//避難所に収容人数  
}

enum ACTION : int
{
    CONFUNE = 0,
    PROST = 1,
    BREED = 2,
    RECEPT = 3,
}
