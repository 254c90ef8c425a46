/*
 * Drives the example through the Play harness and checks its rules: the star bands seen in GUI
 * calls and saved prefs, the keys written on a win and where Next leads, a locked menu button, and
 * the shell reload and ammo limits.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play
{
	/// <summary>
	/// Each threshold is tested at its value and one below, so a score of 500 gives one star, 800
	/// gives two and 950 gives three.
	/// </summary>
	[Theory]
	[InlineData(499, 0)]
	[InlineData(500, 1)]
	[InlineData(799, 1)]
	[InlineData(800, 2)]
	[InlineData(949, 2)]
	[InlineData(950, 3)]
	public void StarsFollowTheBandsOfMaxScore(int score, int stars)
	{
		string text = Win(2, 250, score);
		Assert.Equal(stars, Count(text, "ScoreStarYellow"));
		Assert.Equal(stars, Pref("missstar1"));
	}

	[Theory]
	[InlineData(2, 250, "miss2", "missstar1", 3)]
	[InlineData(16, 1250, "miss16", "missstar15", 1)]
	public void WinningSavesTheSceneKeysAndNextGoesOnOrBackToTheMenu(int scene, float flagX, string mission, string star, int next)
	{
		Win(scene, flagX, 1000);
		Assert.Equal(1, Pref(mission));
		Assert.Equal(3, Pref(star));
		Assert.Equal(1000, Pref("score"));
		Run("touch 550 350");
		Assert.Equal(next, Application.loadedLevel);
	}

	[Fact]
	public void LockedMenuMissionDoesNothing()
	{
		Engine.Load(1);
		Assert.Contains("Button (170,160,140,140) btnNonAccess", Run("touch 240 230"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void NoSecondShotBeforeReloadTime()
	{
		Engine.Load(2);
		Run("touch 530 530 70");
		Assert.Single(Engine.objects.FindAll(o => o.name == "shell"));
		Run("touch 530 530 10");
		Assert.Equal(2, Engine.objects.FindAll(o => o.name == "shell").Count);
	}

	[Fact]
	public void NoShotWithoutShells()
	{
		Engine.Load(2);
		Tank.ShellCount = 0;
		// With zero shells, the HUD shows 0 before "Score" and no shell object appears.
		Assert.Contains(" 0 Score", Run("touch 530 530 5"));
		Assert.Null(GameObject.Find("shell"));
	}
}
