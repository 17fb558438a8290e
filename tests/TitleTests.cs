/*
 * Checks the state right after the scene loads: the title screen, no round, and the face, job and
 * turf tables loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : SceneTest
{
	[Fact]
	public void LoadingTheSceneLeavesTheGameAtItsTitleWithItsDataLoaded()
	{
		Assert.NotNull(Driver.Find("Button_Start"));
		Assert.Null(Driver.Find("Panel_Main"));
		Assert.Equal(0, GM.sceneID);
		Assert.Equal(80, GM.faces.prm.Count);
		Assert.Equal(21, GM.jobs.prm.Count);
		Assert.Equal(11, GM.turfs.prm.Count);
		// Every woman has both names, and neither is empty or N.
		Assert.All(GM.playler.woman, w => Assert.False(string.IsNullOrEmpty(w.firstname) || w.firstname == "N" || string.IsNullOrEmpty(w.lastname) || w.lastname == "N"));
	}
}
