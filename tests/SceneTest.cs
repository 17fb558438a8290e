using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a freshly loaded main scene and ends with no script exception.</summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		Driver.Out = null;
		Driver.Errors.Clear();
		Driver.LoadScene(1);
	}

	protected static GameManager GM { get { return GameObject.Find("GameManager").GetComponent<GameManager>(); } }

	public void Dispose()
	{
		Assert.Empty(Driver.Errors);
	}
}
