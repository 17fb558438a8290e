/*
 * Plays one round through the pointer and the scene's buttons, with no debug keys. It covers the
 * start and tutorial buttons, a hovered portrait's profile, rumours, monsters, the shop, the cuts
 * and the clock. Tests set the game state through GM.playler and read results from active objects'
 * Text, Slider and Transform values, the Caution spot and the sound log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The round, played through the scene's own objects and buttons.</summary>
public class RoundTests : SceneTest
{
	/// <summary>
	/// Every way into the round must reach this state: scene 1, no window, 80 active portraits and
	/// home000 looping.
	/// </summary>
	void AssertInRound()
	{
		Assert.Equal(1, GM.sceneID);
		Assert.Equal(0, GM.windowlevel);
		Assert.NotNull(Driver.Find("Panel_Main"));
		Assert.Null(Driver.Find("Button_Start"));
		Assert.Equal(80, Find("Woman_List").GetComponentsInChildren<WomanManager>(false).Length);
		AudioSource bgm = SoundManager.Instance.GetComponent<AudioSource>();
		Assert.True(bgm.isPlaying && bgm.loop && bgm.clip.name == "home000");
	}

	[Fact]
	public void StartButtonBeginsTheRound()
	{
		StartRound();
		AssertInRound();
	}

	[Fact]
	public void TutorialButtonEndsInTheRound()
	{
		Click(Find("Button_Tutorial"));
		PlayEvent();
		AssertInRound();
		Assert.Null(Driver.Find("Tutorial"));
		Assert.Contains("♪ swing29", Log.ToString());
	}

	[Fact]
	public void PortraitShowsHerProfileAndLosesHpWhileHeld()
	{
		StartRound();
		GameObject face = Find("Woman_Face(Clone)", 9);
		Woman w = GM.playler.woman[9];
		Driver.Enter(face);
		Driver.Frame();
		Assert.Equal("名前 " + w.GetFullName() + "\n年齢 " + w.age + "\n職業 " + GM.jobs.prm[w.job].name + "\n住所 " + GM.turfs.prm[w.turf].name, TextOf("Text"));
		Slider gauge = face.FindDeep("Gauge_HP").GetComponent<Slider>();
		Driver.Down();
		Driver.Frame(30);
		// Holding the pointer on a portrait drops its HP gauge below 100, and releasing lets it
		// climb back.
		float held = gauge.value;
		Assert.True(held < 100);
		Assert.Contains("♪ hit_s03_a", Log.ToString());
		Driver.Up();
		Driver.Frame(10);
		Assert.True(gauge.value > held);
		Driver.Exit();
		Driver.Frame();
		// Leaving the portrait parks the profile note at x -1000.
		Assert.Equal(-1000, Find("Note").transform.position.x);
	}

	GameObject WaitForRumour(bool definite)
	{
		Remark found = null;
		// Each frame it checks up to four active remarks, for at most 6000 frames. It keeps the
		// first remark whose reliability is exactly 100 when definite is true, or not 100 when it
		// is false.
		FrameUntil(() => (found = Enumerable.Range(0, 4).Select(n => Driver.Find("Remark(Clone)", n)).Where(g => g != null)
			.Select(g => g.GetComponent<Remark>()).FirstOrDefault(r => (r.reliability == 100) == definite)) != null, 6000);
		return found.gameObject;
	}

	[Fact]
	public void OnlyADefiniteRumourRulesWomenOut()
	{
		StartRound();
		// An indefinite rumour only shows a caution, and every woman keeps type 1.
		Click(WaitForRumour(false));
		Assert.Contains("100％のみ可能です", Caution);
		Assert.DoesNotContain(GM.playler.woman, w => w.type != 1);

		// Level 5 lets definite rumours appear, while RuleTests finds none at level 1.
		GM.playler.level_rumor = 5;
		GameObject rumour = WaitForRumour(true);
		Click(rumour);
		Driver.Frame();
		Assert.True(rumour == null);
		// Using a definite rumour marks a turf or a job with 1 and changes some women's type.
		Assert.Contains(GM.playler.jd_turf.Concat(GM.playler.jd_job), v => v == 1);
		int[] gone = Enumerable.Range(0, 80).Where(i => GM.playler.woman[i].type != 1).ToArray();
		Assert.NotEmpty(gone);
		Vector3 before = GM.playler.woman[gone[0]].g.transform.position;
		Driver.Frame(30);
		Assert.Equal("Woman_List_Pt", GM.playler.woman[gone[0]].g.transform.parent.name);
		// Ruled-out portraits move under Woman_List_Pt and drop by more than 100 within 30 frames.
		Assert.True(GM.playler.woman[gone[0]].g.transform.position.y < before.y - 100);
	}

	[Fact]
	public void CuttingAMonsterDownPaysItsValue()
	{
		StartRound();
		Monster m = GM.playler.suburbline[0].monster[0];
		// The monster is cut only once it is enabled with turn 3; the cut pays 5 and costs some
		// HP.
		FrameUntil(() => m.enable && m.turn == 3);
		Driver.Enter(Find("Object_Monster(Clone)", 0));
		Driver.Down();
		FrameUntil(() => GM.playler.money > 0, 200);
		Driver.Up();
		Assert.Equal(5, GM.playler.money);
		Assert.NotEmpty(Find("CoinBox").GetComponentsInChildren<Coin>(false));
		Assert.Equal("5Ｇ", Find("Reward(Clone)").FindDeep("Text").GetComponent<Text>().text);
		Assert.NotEqual(1, Find("Panel_Money").transform.localScale.x);
		Assert.True(GM.playler.HP < 100);
		Driver.Frame();
		// The total's text catches up with the money one frame later.
		Assert.Equal("5Ｇ", TextOf("Text_Money_Sum"));
	}

	[Fact]
	public void ShopButtonsShowHelpBuyAndRefuse()
	{
		StartRound();
		GameObject level = Find("Button_Level");
		Driver.Enter(level);
		Driver.Frame();
		Assert.StartsWith("噂レベルを上げると", TextOf("Text"));
		Click(level);
		Assert.Equal("お金が足りません", Caution);
		Assert.Equal(1, GM.playler.level_rumor);

		GM.playler.money = 120;
		Click(level);
		Click(Find("Button_Weapon"));
		Click(Find("Button_Shield"));
		// The first prices add up to the 120 given: rumour 60, weapon 30 and shield 30, as
		// RuleTests' cost tables show.
		Assert.Equal(new[] { 2, 2, 2, 0 }, new[] { GM.playler.level_rumor, GM.playler.level_weapon, GM.playler.level_shield, GM.playler.money });
		Assert.Equal("噂Lv2", TextOf("Text_Level"));
		// The price shown is now the level-2 rumour cost of 130.
		Assert.Equal("130Ｇ", TextOf("Text_Price"));

		GM.playler.level_rumor = 5;
		Click(level);
		Assert.Contains("LVは最大です", Caution);
		Assert.Equal("--", TextOf("Text_Price"));
	}

	[Fact]
	public void CutsRuleOutTheHalfWithoutTheWitch()
	{
		StartRound();
		GM.playler.witchID = 13;
		GameObject cut0 = Find("Button_Cut0");
		Driver.Enter(cut0);
		Driver.Frame();
		Assert.NotNull(Driver.Find("Image_Line0"));
		Click(cut0);
		Assert.Equal("お金が足りません", Caution);
		Assert.DoesNotContain(GM.playler.woman, w => w.type != 1);

		GM.playler.money = 800;
		Click(cut0);
		Click(Find("Button_Cut1"));
		// Together the two cuts use up all 800. Witch 13 sits in row 1, column 5 (13 / 8 and 13 %
		// 8), inside the quarter that is kept.
		Assert.Equal(0, GM.playler.money);
		// rows 5-9 and columns 0-3 go; the witch's quarter stays
		for (int i = 0; i < 80; i++)
			Assert.Equal(i / 8 < 5 && i % 8 >= 4, GM.playler.woman[i].type == 1);
		Driver.Exit();
		Assert.Null(Driver.Find("Image_Line1"));
	}

	[Fact]
	public void ClockCountsDownRaisesTheSnakeAndPausesUnderAWindow()
	{
		StartRound();
		Assert.Equal("2:59", TextOf("Text_Time"));
		GM.playler.time = 7001;
		Driver.Frame(30);
		Assert.Equal(2, GM.playler.level_mot);
		Assert.Equal("LV2", TextOf("Text_Level_Mot"));
		Assert.Equal("蛇が強化されました！", Find("Report(Clone)").FindDeep("Text").GetComponent<Text>().text);
		Assert.Equal("2:19", TextOf("Text_Time"));
		Assert.Equal(GM.playler.time / 9000f, Find("Gauge_TIME").GetComponent<Slider>().value, 3);
		// The gauge and the clock face both follow time / 9000, so a time of 4500 would give 0.5
		// and 180 degrees.
		Assert.Equal(GM.playler.time / 9000f * 360, Find("Image_Clock").transform.eulerAngles.z, 1);

		Click(Find("Button_System"));
		int time = GM.playler.time;
		Driver.Frame(60);
		// The clock does not move while the System window is open.
		Assert.Equal(time, GM.playler.time);
	}
}
