/*
 * Global run flags shared across the game, checked against MODE and RUN values.
 */
using UnityEngine;

// ゲーム毎の固定値
public static class Game
{
	public static int mode;			// 0:通常 1:デバッグ
	public static int runtype;		// 0:通常 1:調整
	public static int version = 1;	// 0:体験版 1:完全版

	public static bool isDebug()
	{
		if (mode == (int)MODE.DEBUG) return true;
		return false;
	}

	public static bool isTrial()
	{
		// Only version 0 counts as trial.
		if (version == 0) return true;
		return false;
	}

	public static bool NonTitle() {
		if (runtype == (int)RUN.NONTITLE) return true;
		return false;
	}
}
