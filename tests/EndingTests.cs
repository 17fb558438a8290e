using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Game over, the boss battle, the clear and the System window.</summary>
public class EndingTests : SceneTest
{
	static GameObject SystemCanvas(string window) { return GameObject.Find(window).transform.FindChild("Canvas").gameObject; }

	/// <summary>Clicks through the game-over text until System_Retry holds the event; returns the text's first line.</summary>
	static string UntilRetryWindow()
	{
		FrameUntil(() => Driver.Find("Textline") != null, 300);
		string text = TextOf("Textline");
		for (int i = 0; i < 10 && !SystemCanvas("System_Retry").activeSelf; i++)
		{
			Driver.Frame(40);
			Driver.Exit();
			Driver.Down();
			Driver.Up();
		}
		Driver.Frame(30);
		Assert.True(SystemCanvas("System_Retry").activeSelf);
		return text;
	}

	[Fact]
	public void CuttingAnInnocentEndsTheGameAndRetryStartsAFreshRound()
	{
		StartRound();
		GM.playler.money = 90;
		GM.playler.level_weapon = 3;
		int id = GM.playler.witchID == 9 ? 10 : 9;
		GameObject innocent = GM.playler.woman[id].g;
		Driver.Enter(innocent);
		Driver.Down();
		Assert.Equal("罪のない女性を斬ってしまった…", UntilRetryWindow());
		Driver.Up();
		Assert.NotNull(Driver.Find("Image_Text1"));
		Driver.Down(1);
		Driver.Up(1);
		Driver.Frame(30);
		Assert.True(SystemCanvas("System_Retry").activeSelf);

		Click(Find("Button_Retry"));
		Assert.True(innocent == null);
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
		Assert.Contains(shown, ((TextAsset)Resources.Load(script)).text);
		Click(Find("Button_Title"));
		PlayEvent();
		Assert.Equal(0, GM.sceneID);
		Assert.NotNull(Driver.Find("Button_Start"));
		Assert.False(SoundManager.Instance.GetComponent<AudioSource>().isPlaying);
	}
}
