/*
 * Checks that, with Game.mode 1, single key presses during a round change the player's numbers,
 * spawn effects, toggle full screen, switch between scene 1 and the battle scene 2, and play event
 * scripts. Each key goes through Driver.Key, and the result is read back from GM.playler, the
 * scene's active objects or the log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>With Game.mode 1, set before the scene loads, the keys that HomeManager.Update reads act.</summary>
public class DebugKeyTests : SceneTest
{
	public DebugKeyTests() : base(1)
	{
		StartRound();
	}

	[Fact]
	public void DebugKeysChangeTheRound()
	{
		var p = GM.playler;
		int time = p.time;
		Driver.Key(KeyCode.T);
		Assert.True(p.time <= time - 30);
		foreach (KeyCode k in new[] { KeyCode.H, KeyCode.M, KeyCode.Q, KeyCode.W, KeyCode.E, KeyCode.L }) Driver.Key(k);
		Assert.Equal(new float[] { 99.5f, 50, 2, 2, 2, 2 }, new float[] { p.HP, p.money, p.level_rumor, p.level_weapon, p.level_shield, p.level_mot });
		bool full = Screen.fullScreen;
		Driver.Key(KeyCode.A);
		Assert.NotEqual(full, Screen.fullScreen);
		Driver.Key(KeyCode.C);
		Assert.NotNull(Driver.Find("Report(Clone)"));
		Driver.Key(KeyCode.X);
		Assert.NotNull(p.woman[p.witchID].g.transform.FindChild("Slash2(Clone)"));
		Driver.Key(KeyCode.Space);
		Assert.NotNull(Driver.Find("Blood(Clone)"));
		Driver.Key(KeyCode.B);
		Assert.NotNull(Driver.Find("Bubble(Clone)"));

		// Z enters scene 2, which places four objects tagged Target and leaves no active
		// Panel_Shop.
		Driver.Key(KeyCode.Z);
		Assert.Equal(2, GM.sceneID);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Target").Length);
		Assert.Null(Driver.Find("Panel_Shop"));
		Transform snake = Find("Image_Snake").transform;
		Driver.Key(KeyCode.S);
		Assert.NotEqual(0, snake.localPosition.x + snake.localPosition.y);

		// R goes back to scene 1, clears the targets and refills the clock to 9000.
		Driver.Key(KeyCode.R);
		Assert.Equal(1, GM.sceneID);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Target"));
		Assert.Equal(9000, p.time);
	}

	[Theory]
	[InlineData(KeyCode.Y, "♪ 169811")]
	[InlineData(KeyCode.U, "♪ noise02")]
	[InlineData(KeyCode.O, "♪ voice011")]
	[InlineData(KeyCode.I, "♪ voice020")]
	[InlineData(KeyCode.P, "クリア演出の確認。")]
	public void DebugKeysPlayTheirEvents(KeyCode key, string sign)
	{
		Driver.Key(key);
		Driver.Frame(30);
		Assert.True(EventShown);
		// A sound key shows up as a line in the log and P as Textline's text; Textline is read
		// only while that object is active.
		Assert.Contains(sign, Log.ToString() + (Driver.Find("Textline") ? Find("Textline").GetComponent<UnityEngine.UI.Text>().text : ""));
		if (key != KeyCode.P) return;
		PlayEvent();
		Assert.True(GameObject.Find("Image_Staff") == null && !Canvas("Ceremony").activeSelf);
		Assert.True(Find("BaseCanvas").FindDeep("Image_Staff", true).transform.position.y > 510);
	}
}
