/*
 * Plays the round's endings through the scene: cutting an innocent woman, running out of time or
 * HP, cutting down the boss targets, and the System window's buttons. Each test starts a round,
 * sets GM.playler's fields to the wanted state, then moves the pointer and plays frames until a
 * window opens or the scene changes. It then checks GM.sceneID, GM.windowlevel and the player's
 * fields.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Game over, the boss battle, the clear and the System window.</summary>
public class EndingTests : SceneTest
{
	/// <summary>Clicks through the game-over text until System_Retry holds the event; returns the text's first line.</summary>
	static string UntilRetryWindow()
	{
		// Waits up to 300 frames for the text, and reads it before any click moves it on.
		FrameUntil(() => Driver.Find("Textline") != null, 300);
		string text = TextOf("Textline");
		ClickThrough(() => Canvas("System_Retry").activeSelf, 40, 10);
		Assert.True(Canvas("System_Retry").activeSelf);
		return text;
	}

	[Fact]
	public void CuttingAnInnocentEndsTheGameAndRetryStartsAFreshRound()
	{
		StartRound();
		GM.playler.money = 90;
		GM.playler.level_weapon = 3;
		// The cut woman is 9, or 10 when 9 is the witch, so she is never the witch.
		int id = GM.playler.witchID == 9 ? 10 : 9;
		GameObject innocent = GM.playler.woman[id].g;
		Driver.Enter(innocent);
		Driver.Down();
		Assert.Equal("罪のない女性を斬ってしまった…", UntilRetryWindow());
		Driver.Up();
		Assert.NotNull(Driver.Find("Image_Text1"));
		// A press and release with argument 1 leaves the retry window open.
		Driver.Down(1);
		Driver.Up(1);
		Driver.Frame(30);
		Assert.True(Canvas("System_Retry").activeSelf);

		Click(Find("Button_Retry"));
		// Unity's overloaded equality makes a destroyed object equal null, so this shows the cut
		// woman's object is gone.
		Assert.True(innocent == null);
		// The money 90 and weapon level 3 set above are back to 0 and 1, the values of a fresh
		// round.
		Assert.Equal(new float[] { 9000, 100, 0, 1, 1, 1, 1 }, new float[] { GM.playler.time, GM.playler.HP, GM.playler.money, GM.playler.level_rumor,
			GM.playler.level_weapon, GM.playler.level_shield, GM.playler.level_mot });
		PlayEvent();
		Assert.Equal(0, GM.windowlevel);
		Assert.Equal(1, GM.sceneID);
		Assert.Equal(80, GM.playler.woman.Count(w => w.type == 1 && w.g != null));
		Assert.Null(Driver.Find("Fade_TopRed"));
	}

	[Theory]
	[InlineData(1, "overTIME", "Event/overTIME")]
	[InlineData(1, "overHP", "Event/overHP")]
	[InlineData(2, "overTIME", "Event/overTIME_B")]
	[InlineData(2, "overHP", "Event/overHP_B")]
	public void ClockOrHpAtZeroEndsTheGameAndTitleReturnsToIt(int scene, string cause, string script)
	{
		StartRound();
		GM.ChangeScene(scene);
		if (cause == "overTIME") GM.playler.time = 1; else GM.playler.HP = 0;
		string shown = UntilRetryWindow();
		// The shown line must come from the script for that scene; scene 2 uses the _B scripts.
		Assert.Contains(shown, ((TextAsset)Resources.Load(script)).text);
		Click(Find("Button_Title"));
		PlayEvent();
		Assert.Equal(0, GM.sceneID);
		Assert.NotNull(Driver.Find("Button_Start"));
		Assert.False(SoundManager.Instance.GetComponent<AudioSource>().isPlaying);
	}
}

public class BossTests : SceneTest
{
	static void CutDown(GameObject target)
	{
		Driver.Enter(target);
		Driver.Down();
		// A target counts as cut down once its Image is disabled, and the pointer is held until
		// then, for at most 1000 frames.
		FrameUntil(() => !target.GetComponent<Image>().enabled, 1000);
		Driver.Up();
	}

	[Fact]
	public void CuttingTheWitchOpensTheBattleAndItsLastTargetClearsIt()
	{
		StartRound();
		GM.playler.level_rumor = 2;
		GM.playler.level_weapon = 5;
		GM.BossBox.transform.localPosition = new Vector3(0, 50, 100);   // the targets keep their placed spot under it
		GameObject witch = GM.playler.woman[GM.playler.witchID].g;
		Driver.Enter(witch);
		Driver.Down();
		FrameUntil(() => EventShown, 300);
		Driver.Up();
		Driver.Frame(40);
		Assert.Equal("OutBox", witch.transform.parent.name);
		Assert.True(witch.FindDeep("Image_Shita").GetComponent<RawImage>().enabled);
		PlayEvent();

		Assert.Equal(2, GM.sceneID);
		Assert.Null(Driver.Find("Panel_Rumor"));
		// Entering the battle leaves the witch as the only object tagged Woman_Face.
		Assert.Equal(new[] { witch }, GameObject.FindGameObjectsWithTag("Woman_Face"));
		Assert.NotNull(Driver.Find("Image_Snake"));
		Assert.Equal("battle000", SoundManager.Instance.GetComponent<AudioSource>().clip.name);
		// Exactly four targets exist at first: indices 0 to 3 are found and a fifth is not.
		GameObject[] targets = Enumerable.Range(0, 4).Select(n => Find("Target(Clone)", n)).ToArray();
		Assert.Null(Driver.Find("Target(Clone)", 4));
		Driver.Frame(5);
		Assert.Equal(new Vector3(-321, 171, 0), targets[0].transform.position);

		Transform snake = Find("Image_Snake").transform;
		bool shook = false;
		Driver.Enter(targets[0]);
		Driver.Down();
		for (int i = 0; i < 20; i++) { Driver.Frame(); shook |= snake.localPosition.x != 0; }
		Assert.True(shook);

		// a bubble grows, turns harmful at its first wall and hurts the pointer near it
		Driver.Up();
		Driver.Exit();
		Bubble bubble = null;
		FrameUntil(() => (bubble = Object.FindObjectOfType(typeof(Bubble)) as Bubble) != null, 400);
		float scale = bubble.transform.localScale.y;
		GameObject ring = bubble.gameObject.FindDeep("Ring", true);
		Assert.False(ring.activeSelf);
		FrameUntil(() => ring.activeSelf, 400);
		Assert.True(bubble.transform.localScale.y > scale);
		float hp = GM.playler.HP;
		Vector3 at = bubble.transform.position;
		Driver.Move(at.x + 400, at.y + 300);
		FrameUntil(() => bubble == null, 10);
		// The bubble is gone within 10 frames of the pointer moving, and the loss is exactly 7.5
		// HP.
		Assert.Equal(hp - 7.5f, GM.playler.HP);

		foreach (GameObject target in targets) CutDown(target);
		Driver.Frame();
		// Once the first four are cut, a target at index 4 is looked up a frame later, and cutting
		// it starts the clear event.
		GameObject last = Find("Target(Clone)", 4);
		CutDown(last);
		Driver.Frame(5);
		Assert.True(EventShown);
		PlayEvent();
		Assert.Equal(0, GM.sceneID);
		Assert.NotNull(Driver.Find("Button_Start"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Target"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Bubble"));
	}
}

public class SystemWindowTests : SceneTest
{
	static bool Open { get { return Canvas("System_List").activeSelf; } }

	static void OpenSystem()
	{
		Click(Find("Button_System"));
		Driver.Frame(20);
		Assert.True(Open);
		Assert.Equal("システム", TextOf("Text_Title"));
		// An open window raises GM.windowlevel to 1.
		Assert.Equal(1, GM.windowlevel);
	}

	[Fact]
	public void SystemWindowClosesRetriesReturnsToTitleAndShutsDown()
	{
		StartRound();
		OpenSystem();
		Driver.Exit();
		// A press and release with argument 1 on no object closes the window.
		Driver.Down(1);
		Driver.Up(1);
		Driver.Frame(20);
		Assert.False(Open);
		Assert.Equal(0, GM.windowlevel);

		OpenSystem();
		Click(Find("Button_Close"));
		Driver.Frame(20);
		Assert.False(Open);

		GM.playler.money = 50;
		OpenSystem();
		Click(Find("Button_Retry"));
		Driver.Frame(20);
		// Retry zeroes the money, closes the window and stays in scene 1.
		Assert.Equal(new[] { 0, 0, 1 }, new[] { GM.playler.money, GM.windowlevel, GM.sceneID });

		OpenSystem();
		Click(Find("Button_Title"));
		Driver.Frame(20);
		Assert.Equal(0, GM.sceneID);
		Assert.NotNull(Driver.Find("Button_Start"));

		StartRound();
		OpenSystem();
		Click(Find("Button_Shutdown"));
		// Shutdown is checked through Driver.quit.
		Assert.True(Driver.quit);
	}
}
