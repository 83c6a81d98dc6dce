/*
 * Each fact drives a real scene through the GameTest helpers: it loads a scene, sends text
 * commands and waits, then checks the captured console output, the Scenes.Status line, and object
 * or PlayerPrefs state. Most level tests start with Level, which marks the first play as done so
 * the tutorial is skipped. Passing calm keeps the spawners idle, so only objects placed with Drop
 * take part. Statics such as ScoreController.candyCount and Time.timeScale are shared between
 * tests, which is why the assembly turns off parallel tests and each test gets a fresh prefs file.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, through the example's scenes and commands.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void MenuPlayLoadsTheGameAndExitQuits()
	{
		Load("main");
		Do("exit");
		Assert.Contains("quit", Printed);
		Do("play");
		Assert.Equal("level1", Engine.SceneName);
	}

	[Fact]
	public void SocialAndStoreLinksOpen()
	{
		Load("main");
		Do("more", "rate", "facebook", "twitter", "vk", "gplus");
		// Distinct lines are counted, so each of the six commands must open a different link.
		Assert.Equal(6, Printed.Split('\n').Where(l => l.StartsWith("open ")).Distinct().Count());
		Assert.Contains("open market://details?id=", Printed);
	}

	[Fact]
	public void ShareTheAppAndTheBestScore()
	{
		Load("main");
		Do("share");
		Assert.Contains("share sheet: Cool App!", Printed);
		// The best score is saved before the level starts, so the share text after game over can
		// carry it as 7.
		PlayerPrefs.SetInt("candyCountBest", 7);
		Level();
		Die();
		Do("share");
		Assert.Contains("share sheet: My score!", Printed);
		Assert.Contains(" is 7!", Printed);
	}

	[Fact]
	public void SoundSwitchIsRemembered()
	{
		Load("main");
		Do("sound");
		Assert.Equal(0, AudioListener.volume);
		// Volume is put back to 1 by hand, so only the saved switch can make it 0 again after the
		// reload.
		AudioListener.volume = 1;
		Load("main");
		Engine.Frame();
		Assert.Equal(0, AudioListener.volume);
		Do("sound");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void LevelStartsWithARandomMonsterFallingOntoTheIsland()
	{
		// This test skips Level so it can check the start at (0, 8) before the fall. Two seconds
		// later the monster rests near y -2.5, checked to one decimal place.
		PlayerPrefs.SetInt("isFirstPlay", 1);
		Load("level1");
		Assert.Equal(new Vector2(0, 8), (Vector2)Monster.transform.position);
		Assert.Contains(Monster.transform.parent.gameObject.name, new[] { "monster1", "monster2" });
		Assert.Contains("panels game |", Scenes.Status());
		Do("wait 2");
		Assert.Equal(-2.5f, Monster.transform.position.y, 1);
	}

	[Fact]
	public void FirstPlayTutorialPausesUntilTapThenSavesTheFlag()
	{
		// The prefs file starts empty, so this counts as the first play. After 3 s the game is
		// paused for the tutorial, and a tap resumes it and saves the flag.
		Load("level1");
		Do("wait 3");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("tutorial", Scenes.Status());
		Do("tap", "wait 2");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("isFirstPlay"));
		Assert.False(GameController.isFirstGameStart);
		Assert.DoesNotContain("tutorial", Scenes.Status());
	}

	[Fact]
	public void JumpRaisesTheMonster()
	{
		Level(calm: true);
		Do("jump", "wait 0.5");
		Assert.True(Monster.transform.position.y > 0);
		Assert.Contains("sound jump", Printed);
	}

	[Fact]
	public void SpawnersThrowCandiesAndWeapons()
	{
		Level();
		// With the seed fixed at 3, 12 s of spawning is repeatable. Candy plus at least two other
		// kinds must appear.
		var seen = Watch(12, "candy", "rocket", "arrow", "box");
		Assert.Contains("candy", seen);
		Assert.True(seen.Count > 2);
	}

	[Fact]
	public void EatingACandyScores()
	{
		Level(calm: true);
		// The candy appears on the monster, so it is eaten within 0.1 s. Unity's overloaded ==
		// makes the destroyed candy compare equal to null.
		var candy = Drop(LeftSpawner.spawnCandies[0], Monster.transform.position.x, Monster.transform.position.y);
		Do("wait 0.1");
		Assert.Equal(1, ScoreController.candyCount);
		Assert.StartsWith("[level1] score 1 ", Scenes.Status());
		Assert.True(candy == null);
	}

	[Fact]
	public void FallingDiesThenTheBestScoreIsSavedAndShown()
	{
		Level(calm: true);
		ScoreController.candyCount = 3;
		// At x 8 the monster is in the water. After 1.2 s the game is over but the reload panel is
		// not yet shown; 2 s later the best score is saved and the panel appears.
		Monster.transform.position = new Vector2(8, 0);
		Do("wait 1.2");
		Assert.True(GameController.isGameOver);
		Assert.Contains("sound dead", Printed);
		Assert.DoesNotContain("reload", Scenes.Status());
		Do("wait 2");
		Assert.Equal(3, PlayerPrefs.GetInt("candyCountBest"));
		Assert.Contains("best 3 |", Scenes.Status());
		Assert.Contains("panels reload |", Scenes.Status());
	}

	[Fact]
	public void RestartAndBackToMenu()
	{
		Level();
		Die();
		Do("restart");
		Assert.Equal("level1", Engine.SceneName);
		// Restart reloads level1, which puts the monster back at its drop height of 8.
		Assert.Equal(8, Monster.transform.position.y, 1);
		Die();
		Do("menu");
		Assert.Equal("main", Engine.SceneName);
	}

	[Fact]
	public void ForcePushThrowsBoxesAwayThenCountsDown()
	{
		Level(calm: true);
		// A skill is still loading 2 s into the level, so 9 more seconds pass first. The box sits
		// 2 units left of the monster, so the push must send it left faster than 9.
		Do("wait 9");
		var box = Drop(LeftSpawner.spawnObjects[2], Monster.transform.position.x - 2, Monster.transform.position.y);
		Do("push");
		Assert.Contains("effect push", Printed);
		Assert.True(box.GetComponent<Rigidbody2D>().velocity.x < -9);
		Assert.Contains("push 10 |", Scenes.Status());
	}

	[Fact]
	public void TeleportMovesTheMonsterToTheCentreThenCountsDown()
	{
		Level(calm: true);
		Monster.transform.position = new Vector2(1.5f, -2.5f);
		Do("wait 9", "teleport");
		Assert.Equal(0, Monster.transform.position.x);
		Assert.Equal(3, Monster.transform.position.y, 1);
		Assert.Contains("teleport 10 |", Scenes.Status());
	}

	[Fact]
	public void RocketsExplodeAndThrowBodies()
	{
		Level(calm: true);
		// Unity's bool conversion is false once the rocket is destroyed. Its blast must throw the
		// monster left at more than 5.
		var rocket = Drop(LeftSpawner.spawnObjects[0], Monster.transform.position.x + 1.5f, -2.5f);
		Do("wait 1");
		Assert.False(rocket);
		Assert.Contains("effect explosion", Printed);
		Assert.True(Monster.GetComponent<Rigidbody2D>().velocity.x < -5);
	}

	[Fact]
	public void ArrowsFlyNoseFirstStickAndFallFreeAfter4s()
	{
		Level(calm: true);
		var arrow = Drop(LeftSpawner.spawnObjects[1], -5, 0);
		var body = arrow.GetComponent<Rigidbody2D>();
		// The arrow flies right at 6 units/s, so a negative quaternion z means it is tilted along
		// its path. The checks at 4.5 s and 5 s after the drop bracket its release from the
		// island.
		body.velocity = new Vector2(6, 0);
		Do("wait 0.2");
		Assert.True(arrow.transform.rotation.z < 0);
		Do("wait 0.8");
		Assert.True(body.isKinematic);
		Assert.Equal("island", arrow.transform.parent.gameObject.name);
		Do("wait 3.5");
		Assert.True(body.isKinematic);
		Do("wait 0.5");
		Assert.False(body.isKinematic);
		Assert.Null(arrow.transform.parent);
	}

	[Fact]
	public void BoxesTurnPassableOnTheGround()
	{
		Level(calm: true);
		// Both the box's collider and its first child's collider turn into triggers, so by 1.3 s
		// the box has fallen below y -4.
		var box = Drop(LeftSpawner.spawnObjects[2], -1.2f, 0);
		Do("wait 0.8");
		Assert.True(box.GetComponent<Collider2D>().isTrigger);
		Assert.True(box.transform.GetChild(0).GetComponent<Collider2D>().isTrigger);
		Do("wait 0.5");
		Assert.True(box.transform.position.y < -4);
	}

	[Fact]
	public void WaterSplashesTheDestroyerRemovesAndFinishedEffectsGo()
	{
		Level(calm: true);
		// At x 6 the candy falls into the water. Two seconds after the splash, both the candy and
		// the splash effect are gone.
		var candy = Drop(LeftSpawner.spawnCandies[0], 6, 0);
		Do("wait 1.2");
		Assert.Contains("effect water splash", Printed);
		Do("wait 2");
		Assert.True(candy == null);
		Assert.Null(GameObject.Find("water splash"));
	}

	[Fact]
	public void TheRaftSinksUnderTheMonsterAndRisesAgain()
	{
		Level(calm: true);
		var raft = GameObject.Find("raft").transform;
		// At x 3.1 the monster stands on the raft. The raft sinks below -4.5, the game is over by
		// 6 s, and by 10 s the raft is back above -4.1.
		Monster.transform.position = new Vector2(3.1f, -2.5f);
		Do("wait 2");
		Assert.True(raft.position.y < -4.5f);
		Do("wait 4");
		Assert.True(GameController.isGameOver);
		Do("wait 4");
		Assert.True(raft.position.y > -4.1f);
	}

	[Fact]
	public void WavesScrollAndTheMonsterSplashFollowsAndSplashesOnLanding()
	{
		Level(calm: true);
		Assert.Contains("sound land", Printed);
		Do("jump", "wait 0.5");
		Assert.Equal((Vector2)Monster.transform.position, (Vector2)GameObject.Find("monster splash").transform.position);
		var waves = Find<MeshRenderer>("waves").material;
		float before = waves.mainTextureOffset.x;
		Do("wait 1");
		Assert.True(waves.mainTextureOffset.x > before);
	}

	[Fact]
	public void InterstitialShowsAtGameOverOnceInFiveStarts()
	{
		Level();
		// Count searches all output printed so far, so the totals collected below are cumulative.
		Assert.Equal(0, Count("ad shown"));
		var shown = new List<int>();
		// There are six starts: Level, then five restarts, with a death after each one. The
		// running totals 1,1,1,1,1,2 mean the ad shows at the first game over and again at the
		// sixth.
		for (int start = 1; start <= 6; start++) {
			if (start > 1) Do("restart", "wait 2");
			Die();
			shown.Add(Count("ad shown: InterstitialAd"));
		}
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 2 }, shown);
	}
}
