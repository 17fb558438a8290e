using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a freshly loaded main scene and ends with no script exception.</summary>
public abstract class SceneTest : IDisposable
{
	protected readonly StringWriter Log = new StringWriter();

	protected SceneTest() : this(0) { }

	/// <summary>Sets Game.mode before the scene loads.</summary>
	protected SceneTest(int mode)
	{
		Game.mode = mode;
		Driver.Out = Log;
		Driver.Errors.Clear();
		Driver.LoadScene(1);
	}

	public void Dispose()
	{
		Assert.Empty(Driver.Errors);
	}

	protected static GameManager GM { get { return GameObject.Find("GameManager").GetComponent<GameManager>(); } }

	protected static GameObject Find(string name, int n = 0)
	{
		GameObject g = Driver.Find(name, n);
		Assert.True(g != null, "no active " + name);
		return g;
	}

	protected static string TextOf(string name, int n = 0) { return Find(name, n).GetComponent<Text>().text; }

	/// <summary>A left click on the object, as the example's click NAME.</summary>
	protected static void Click(GameObject g)
	{
		Driver.Enter(g);
		Driver.Down();
		Driver.Up();
	}

	/// <summary>The Canvas child of a root window, shown or not.</summary>
	protected static GameObject Canvas(string window) { return GameObject.Find(window).transform.FindChild("Canvas").gameObject; }

	protected static bool EventShown { get { return Canvas("Window_Event").activeSelf; } }

	/// <summary>Clicks on no object every `wait` frames, at most `limit` times, until done; then plays 30 frames.</summary>
	protected static void ClickThrough(Func<bool> done, int wait, int limit)
	{
		for (int i = 0; i < limit && !done(); i++)
		{
			Driver.Frame(wait);
			Driver.Exit();
			Driver.Down();
			Driver.Up();
		}
		Driver.Frame(30);
	}

	/// <summary>Clicks through the running event script until its window closes.</summary>
	protected static void PlayEvent()
	{
		ClickThrough(() => !EventShown, 30, 60);
		Assert.False(EventShown);
	}

	protected static void StartRound()
	{
		Click(Find("Button_Start"));
		PlayEvent();
	}

	/// <summary>Plays frames until the condition holds; fails past the limit.</summary>
	protected static void FrameUntil(Func<bool> condition, int limit = 3000)
	{
		for (int i = 0; !condition(); i++)
		{
			Assert.True(i < limit, "condition not met in " + limit + " frames");
			Driver.Frame();
		}
	}

	protected static string Caution { get { return string.Join("|", Find("CautionSpot").GetComponentsInChildren<Text>(false).Select(t => t.text)); } }
}
