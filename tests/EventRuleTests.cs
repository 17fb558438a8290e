using UnityEngine;
using Xunit;

/// <summary>How EventManager reads a script: comments, clicks, holds, fades and the window level.</summary>
public class EventRuleTests : SceneTest
{
	bool Played(string sound) { return Log.ToString().Contains("♪ " + sound); }

	// The next line is not read for `before` frames, and is by `after` more.
	void BlocksFor(string sound, int before, int after)
	{
		Driver.Frame(before);
		Assert.False(Played(sound));
		Driver.Frame(after);
		Assert.True(Played(sound));
	}

	[Fact]
	public void ScriptSkipsCommentsWaitsForClicksHoldsAndFadesAndRestoresTheWindowLevel()
	{
		GM.ev.run("Test/rules");
		Assert.Equal(1, GM.windowlevel);
		Driver.Frame(30);
		Assert.Equal("一行目", TextOf("Textline"));
		Driver.Frame(60);
		Assert.False(Played("coin07"));

		Driver.Down();
		Driver.Up();
		BlocksFor("coin07", 9, 5);   // @hold:10 counts 10 fixed steps, 12 frames

		Driver.Frame(30);
		Driver.Down();
		Driver.Up();
		BlocksFor("146718", 15, 8);  // fadeout, 0.05 a frame
		Assert.Equal(1, GM.FadeBlack.color.a);
		BlocksFor("25615", 15, 8);   // fadein
		BlocksFor("29301", 90, 15);  // fadeslowout, 0.01 a frame
		BlocksFor("push50", 90, 15); // fadeslowin
		Driver.Frame(2);
		Assert.Equal(0, GM.windowlevel);
		Assert.False(EventShown);
	}
}
