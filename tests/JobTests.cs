/*
 * Plays the example's scenes through Engine.Load and the same typed commands that Program reads,
 * then checks the recorded GUI calls, object positions, PlayerPrefs values and the loaded scene
 * index. Scenes follow Scenes.Build: 0 is the title, 1 the mission menu, and scene n+1 holds
 * mission n. Each test begins with Engine.Load, which empties the scene. PlayerPrefs, Engine.quit,
 * Engine.builder, Time.timeScale and the held input are static and Load does not reset them, so
 * whatever a test sets stays in force for its later steps.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>One test a job of JOBS.md, through the scenes as the example builds them.</summary>
public class JobTests : Play
{
	[Fact]
	public void TitleScreenPlayOpensTheMenuAndEscapeQuits()
	{
		Engine.Load(0);
		Assert.Contains("Button (350,250,100,100) buttonPlay", Run("wait 1"));
		// 400,300 lies inside the Play button rect (350,250,100,100), since 350 ≤ 400 < 450 and
		// 250 ≤ 300 < 350; LoadLevel only marks scene 1, and Engine.Frame loads it at the end of
		// that same frame, so loadedLevel is already 1 on return.
		Run("touch 400 300");
		Assert.Equal(1, Application.loadedLevel);
		// Reloading the title is needed because the touch left scene 1 loaded.
		Engine.Load(0);
		Run("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MissionMenuShowsScoreStarsAndLocksAndOpensAMission()
	{
		// These are set before the load, so they are in place when the menu's scripts run; SetInt
		// also rewrites the prefs file at once.
		PlayerPrefs.SetInt("score", 120);
		PlayerPrefs.SetInt("miss2", 1);
		PlayerPrefs.SetInt("missstar1", 3);
		Engine.Load(1);
		string text = Run("wait 1");
		Assert.Contains("Label (30,10,400,30) Total score: 120", text);
		Assert.Contains("Button (10,160,140,140) btn1start\nDrawTexture (35,150,35,35) starYellow\nDrawTexture (70,150,35,35) starYellow\nDrawTexture (105,150,35,35) starYellow", text);
		Assert.Contains("Button (170,160,140,140) btn2start\nDrawTexture (195,150,35,35) starGray", text);
		Assert.Contains("Button (330,160,140,140) btnNonAccess", text);
		Assert.Equal(13, Count(text, "btnNonAccess"));
		// 240,230 falls inside btn2start at (170,160,140,140), so mission 2 opens, and it is scene
		// 3.
		Run("touch 240 230");
		Assert.Equal(3, Application.loadedLevel);
		Engine.Load(1);
		Run("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SecondPageShowsComingAndFirstBringsTheGridBack()
	{
		Engine.Load(1);
		string text = Run("touch 170 110");
		Assert.Contains("DrawTexture (200,200,400,200) coming", text);
		Assert.DoesNotContain("btn1start", text);
		Assert.Contains("btn1start", Run("touch 60 110"));
	}

	[Fact]
	public void SpriteMenuOpensOnlyButtonsWithAccessOrButtonZero()
	{
		PlayerPrefs.SetInt("miss1", 0);
		PlayerPrefs.SetInt("miss2", 1);
		// Engine.builder is static, so the sprite-button menu stays in use for every later load in
		// this test.
		Engine.builder = Program.Builder(new[] { "MissionsMenu" });
		Engine.Load(0);
		Run("touch 400 300", "wait 1");
		Assert.Equal("NonAccessBtn", GameObject.Find("Button2").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("Button1", GameObject.Find("Button1").GetComponent<SpriteRenderer>().sprite.name);
		// With the camera at the origin, orthographic size 5 and an 800 by 600 screen, one GUI
		// pixel is 1/60 of a unit and GUI y is flipped, so 400,180 maps to world (0, 2), the
		// centre of Button2, which is locked and leaves scene 1 loaded.
		Run("touch 400 180");
		Assert.Equal(1, Application.loadedLevel);
		// 280,180 maps to (-2, 2), Button1, whose StartMissionID 3 opens because miss2 is 1.
		Run("touch 280 180");
		Assert.Equal(3, Application.loadedLevel);
		// Escape leaves the mission for the title, Play reopens the menu, and 160,180 maps to (-4,
		// 2), Button0, which opens scene 2 although miss1 is 0.
		Run("key Escape", "touch 400 300", "touch 160 180");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Theory]
	[InlineData(2, 250, 1000)]
	[InlineData(3, 1250, 0)]
	[InlineData(11, 1625, 10850)]
	[InlineData(12, 1750, 11850)]
	[InlineData(13, 1875, 12850)]
	[InlineData(14, 2000, 13850)]
	[InlineData(15, 2125, 14850)]
	public void LevelScriptLaysOutTheCourseAndSetsMaxScore(int scene, float flagX, int maxScore)
	{
		Engine.Load(scene);
		Run("wait 1");
		Assert.Equal(flagX, GameObject.FindWithTag("Finish").transform.position.x);
		Assert.Equal(flagX + 20, GameObject.Find("finishBordure").transform.position.x);
		Assert.Equal(maxScore, Tank.MaxScore);
		GameObject[] boxes = With<MedicBox>();
		Assert.Equal(scene == 3 ? 250 : 125, boxes[0].transform.position.x);
		Assert.DoesNotContain(boxes, b => b.transform.position.x == flagX);
		// From scene 11 on, one enemy is expected per 25 units up to the flag, for example 1625 /
		// 25 = 65 for scene 11, while scenes 2 and 3 have fixed counts.
		Assert.Equal(scene == 2 ? 10 : scene == 3 ? 47 : (int)flagX / 25, GameObject.FindGameObjectsWithTag("EnemyTank").Length);
		Assert.Equal(75, Engine.objects.Find(o => o.name == "ground").transform.position.x);
		// The level's own MaxScore field reaches the player.
		if (maxScore == 0)
			return;
		// A fresh load lets the field change after the level's Awake, which AddComponent runs, but
		// before its Start, which the next frame runs, so the 900 read back comes from the field
		// set here.
		Engine.Load(scene);
		MonoBehaviour level = GameObject.Find("Level").GetComponent<MonoBehaviour>();
		level.GetType().GetField("MaxScore").SetValue(level, 900);
		Run("wait 1");
		Assert.Equal(900, Tank.MaxScore);
	}

	[Fact]
	public void TankDrivesByKeysAndJoystickAndJumpsOncePerPress()
	{
		Engine.Load(2);
		string text = Run("key D 50");
		Assert.Equal(85.2, Tank.transform.position.x, 2);
		Assert.Contains("Label (28,10,200,40)  60 Score: 0 Level 1", text);
		Assert.Contains("DrawTexture (265.82,35,27,10) TankMarker", text);
		// Coasting with no key, ground friction takes 0.4 × 9.81 × 0.02 ≈ 0.078 from the x speed
		// each fixed step and clamps it at 0, so the velocity ends at exactly 0.
		Run("wait 150");
		Assert.Equal(97.64, Tank.transform.position.x, 2);
		Assert.Equal(0, Tank.rigidbody2D.velocity.x);
		Engine.Load(2);
		// 50,500 lies inside the move joystick area (0,400,200,200), 50 pixels left of its centre
		// (100,500), so for 10 frames the direction is (-1, 0) with force 50.
		Run("touch 50 500 10");
		Assert.Equal(74, Tank.transform.position.x, 2);
		// W held for 100 frames counts as one press, so the tank jumps once and has landed again;
		// the next press jumps anew.
		Run("key W 100");
		Assert.Equal(-2.25, Tank.transform.position.y, 2);
		Run("key W 5");
		Assert.True(Tank.transform.position.y > -2f);
		// W held into the pause and released while paused: the next press still jumps.
		Input.Set(new Vector2(720, 80), true, KeyCode.W);
		Engine.Frame();
		Input.Set(null, false, KeyCode.W);
		Engine.Frame();
		Run("wait 1", "touch 720 80", "wait 100", "key W 5");
		Assert.True(Tank.transform.position.y > -2f);
		Run("key Escape");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GunTurnsAndShootsAShellAlongItsAngle()
	{
		Engine.Load(2);
		Run("key UpArrow");
		GameObject gun = GameObject.Find("Gun");
		Assert.Equal(5, gun.GetComponent<PlayerGunController>().angle);
		// 530,530 lies in the shoot button area (480,480,100,100); the clone keeps the prefab's
		// name shell, so Find reaches it, and its velocity is 20 × (cos 5°, sin 5°) ≈ (19.92,
		// 1.74).
		string text = Run("touch 530 530");
		GameObject shell = GameObject.Find("shell");
		Assert.Equal(gun.transform.position.x, shell.transform.position.x);
		Assert.Equal(20 * Math.Cos(5 * Math.PI / 180), shell.GetComponent<Rigidbody2D>().velocity.x, 3);
		Assert.Equal(20 * Math.Sin(5 * Math.PI / 180), shell.GetComponent<Rigidbody2D>().velocity.y, 3);
		Assert.Contains(" 59 Score: 0", text);
		Assert.True(gun.GetComponent<Animator>().parameters.ContainsKey("Shoot"));
		// DownArrow turns the gun back one 5-degree step, to 0.
		Run("key DownArrow");
		Assert.Equal(0, gun.GetComponent<PlayerGunController>().angle);
		// A mission scene with no flag: the HUD skips the marker and the gun still fires.
		Engine.Load(2);
		Engine.objects.Remove(GameObject.Find("Level"));
		Run("touch 530 530");
		Assert.NotNull(GameObject.Find("shell"));
	}

	[Fact]
	public void HurtingShrinksTheBarAndMedicBoxHealsAndAmmoAdds()
	{
		Engine.Load(2);
		Run("wait 1");
		Tank.Hurting(300);
		Assert.Contains("Box (300,20,200,20) HP: 700 / 1000", Run("wait 1"));
		// The bar's x scale is HP over max HP: 700 / 1000 = 0.7.
		Assert.Equal(0.7, GameObject.Find("HealthBar").transform.localScale.x, 3);
		// 250 frames of driving carry the tank over the bonus box at x 125, a trigger, whose
		// pickup brings HP back to 1000 and removes the box.
		Run("key D 250");
		Assert.Equal(1000, Tank.HP);
		Assert.Empty(With<MedicBox>());
		Tank.AmmoAdd();
		Assert.Contains(" 120 Score", Run("wait 1"));
		Tank.Hurting(1000);
		Assert.Contains("HP: Dead", Run("wait 1"));
	}

	[Fact]
	public void LosingShowsOneGrayPanelAndSavesNothing()
	{
		Engine.Load(2);
		Run("key D 10");
		Tank.Hurting(1000);
		string text = Run("wait 150");
		Assert.Equal(0, Tank.rigidbody2D.velocity.x);
		Assert.Single(With<GameFinishScript>());
		Assert.Empty(GameObject.FindGameObjectsWithTag("EnemyTank"));
		Assert.Contains("Label (200,100,10,10) Score 0", text);
		Assert.Equal(3, Count(text, "ScoreStarGray"));
		Assert.Contains("Button (200,300,100,100) btnMainMenu", text);
		Assert.Contains("Button (500,300,100,100) btnRepeat", text);
		Assert.DoesNotContain("btnGogogo", text);
		Assert.Equal(-1, Pref("score"));
		Assert.Equal(-1, Pref("miss2"));
		// 550,350 lies in btnRepeat (500,300,100,100), which reloads scene 2 and so drops the
		// panel.
		Run("touch 550 350");
		Assert.Empty(With<GameFinishScript>());
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ReachingTheFlagWinsSavesAndOpensTheNextMission()
	{
		Engine.Load(2);
		// Scene 2's flag stands at x 250, which 900 frames of D reach; the score is set first so
		// that the stars and saved score are known.
		Tank.CurrentScore = 850;
		string text = Run("key D 900");
		Assert.Single(With<GameFinishScript>());
		Assert.Contains("Label (200,100,10,10) Score 850", text);
		Assert.Contains("DrawTexture (250,200,100,100) ScoreStarYellow\nDrawTexture (350,200,100,100) ScoreStarYellow\nDrawTexture (450,200,100,100) ScoreStarGray", text);
		Assert.Equal(850, Pref("score"));
		Assert.Equal(1, Pref("miss2"));
		Assert.Equal(2, Pref("missstar1"));
		// 250,350 lies in btnMainMenu (200,300,100,100); the extra frame draws the menu, now with
		// mission 1's two yellow stars and mission 2 open.
		text = Run("touch 250 350", "wait 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("DrawTexture (35,150,35,35) starYellow\nDrawTexture (70,150,35,35) starYellow\nDrawTexture (105,150,35,35) starGray", text);
		Assert.Contains("Button (170,160,140,140) btn2start\nDrawTexture (195,150,35,35) starGray", text);
	}

	[Fact]
	public void CameraFollowsAndPauseStopsTheTank()
	{
		Engine.Load(2);
		Run("key D 10");
		Transform camera = GameObject.FindWithTag("MainCamera").transform;
		Assert.Equal(Tank.transform.position.x + 8, camera.position.x, 3);
		Assert.Equal(Tank.transform.position.y + 2, camera.position.y, 3);
		Assert.Contains("Label (300,300,400,100) Paused", Run("touch 720 80", "wait 1"));
		float x = Tank.transform.position.x;
		// While paused, Time.timeScale is 0, so Engine.Frame skips FixedUpdate and the physics
		// step and the tank cannot move.
		Run("key D 20");
		Assert.Equal(x, Tank.transform.position.x);
		Assert.DoesNotContain("Paused", Run("touch 720 80", "wait 1"));
		Assert.Equal(1f, Time.timeScale);
		Run("key D 5");
		Assert.True(Tank.transform.position.x > x);
	}

	[Fact]
	public void HealthBarStaysOneAboveTheTank()
	{
		Engine.Load(2);
		Run("key D 20");
		Transform bar = GameObject.Find("HealthBar").transform;
		Assert.Equal(Tank.transform.position.x, bar.position.x, 3);
		Assert.Equal(Tank.transform.position.y + 1, bar.position.y, 3);
	}

	[Fact]
	public void EndPanelIsPinnedToXTen()
	{
		Engine.Load(2);
		Run("key D 10");
		Tank.Hurting(1000);
		Run("wait 3");
		Assert.Equal(10, With<MissionFinishPanel>()[0].transform.position.x);
	}
}
