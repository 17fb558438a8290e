/*
 * Checks the rules under a round directly: table loading, the clamping in GM.vary, the cost and
 * value tables for each level, how rumours are made and dropped, and which women the cuts keep.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the round rests on.</summary>
public class RuleTests : SceneTest
{
	/// <summary>
	/// Lets the test load a table of jobsMaster rows on its own.
	/// </summary>
	class Table : MasterTableBase<jobsMaster> { }

	[Fact]
	public void TableLoadingMapsColumnsByHeaderAndSkipsBlankAndMismatchedCrlfLines()
	{
		var table = new Table();
		table.Load("Test/table");
		Assert.Equal(new[] { "0 北", "2 東" }, table.prm.Select(r => r.id + " " + r.name));
		// The line with an extra column is logged and skipped, which leaves ids 0 and 2.
		Assert.Contains("can't load: 南,1,余分", Log.ToString());
	}

	[Fact]
	public void VaryClampsAndSaysWhenABoundIsReached()
	{
		int i = 5;
		Assert.False(GM.vary(ref i, 2, 0, 10));
		Assert.Equal(7, i);
		// Landing exactly on a bound also returns true: 7 + 3 = 10.
		Assert.True(GM.vary(ref i, 3, 0, 10));
		Assert.Equal(10, i);
		// Past a bound the value is clamped, so 10 - 20 gives 0, and the call returns true.
		Assert.True(GM.vary(ref i, -20, 0, 10));
		Assert.Equal(0, i);
		float f = 0.95f;
		Assert.True(GM.vary(ref f, 0.05f, 0, 1));
		Assert.Equal(1f, f);
	}

	[Fact]
	public void CostAndValueTablesFollowTheLevels()
	{
		var p = GM.playler;
		int[] rumor = new int[5], weapon = new int[5], shield = new int[5];
		float[] attack = new float[6], damage = new float[6];
		for (int level = 1; level <= 6; level++)
		{
			p.level_rumor = p.level_weapon = p.level_shield = level;
			// Costs are read only for levels 1 to 5, and the top level 5 costs 0; attack and
			// damage values fall to 0 at level 6.
			if (level <= 5) { rumor[level - 1] = GM.GetCostRumor(); weapon[level - 1] = GM.GetCostWeapon(); shield[level - 1] = GM.GetCostShield(); }
			attack[level - 1] = GM.GetValAttack();
			damage[level - 1] = GM.GetValDamage();
		}
		Assert.Equal(new[] { 60, 130, 270, 600, 0 }, rumor);
		Assert.Equal(new[] { 30, 60, 150, 400, 0 }, weapon);
		Assert.Equal(weapon, shield);
		Assert.Equal(new[] { -15f, -30f, -50f, -80f, -150f, 0f }, attack);
		Assert.Equal(new[] { -1.5f, -0.8f, -0.4f, -0.2f, -0.1f, 0f }, damage);
	}

	Remark[] Rumours(int count)
	{
		// The remarks are made under the first active guest.
		GameObject guest = Find("Object_Human(Clone)");
		return Enumerable.Range(0, count).Select(_ =>
		{
			var remark = (GameObject)Object.Instantiate(GM.R_Object_Remark, new Vector3(0, 0, 0), Quaternion.identity);
			remark.transform.SetParent(guest.transform, false);
			remark.GetComponent<Remark>().Setup(GM, 0, 0);
			return remark.GetComponent<Remark>();
		}).ToArray();
	}

	[Fact]
	public void AtRumourLevelOneNoRumourIsDefinite()
	{
		StartRound();
		Remark[] rumours = Rumours(40);
		Assert.All(rumours, r => Assert.InRange(r.reliability, 5, 95));
	}

	[Fact]
	public void ADefiniteRumourWithNothingLeftToRuleOutIsDropped()
	{
		StartRound();
		GM.playler.level_rumor = 5;
		// Every turf and job is marked as ruled out, 11 and 21 as TitleTests counts, so a definite
		// rumour has nothing left to rule out.
		for (int i = 0; i < 11; i++) GM.playler.jd_turf[i] = 1;
		for (int i = 0; i < 21; i++) GM.playler.jd_job[i] = 1;
		Remark[] rumours = Rumours(20);
		Driver.Frame();
		Remark[] kept = rumours.Where(r => r != null).ToArray();
		Assert.True(kept.Length < 20);
		Assert.DoesNotContain(kept, r => r.reliability == 100);
		// lineRemark[0] counts only the remarks that survive the frame.
		Assert.Equal(kept.Length, GM.playler.lineRemark[0]);
	}

	[Fact]
	public void CutsKeepTheLowerRowsAndLeftColumnsWhenTheWitchIsThere()
	{
		StartRound();
		GM.playler.witchID = 75;
		GM.playler.money = 800;
		// Calls Cut.Click directly, with no pointer.
		Find("Button_Cut0").GetComponent<Cut>().Click();
		Find("Button_Cut1").GetComponent<Cut>().Click();
		// Witch 75 sits in row 9, column 3, so rows 5 to 9 and columns 0 to 3 stay.
		for (int i = 0; i < 80; i++)
			Assert.Equal(i / 8 >= 5 && i % 8 < 4, GM.playler.woman[i].type == 1);
	}
}
