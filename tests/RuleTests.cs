/*
 * Checks the rules the jobs depend on: keeping the best score, jump limits and blocking, score
 * bands that pick a weapon and shorten the spawn delay, thresholds for the second spawners, and
 * skill cooldowns. Several tests set the static ScoreController.candyCount directly to jump into a
 * band.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void BestScoreKeepsOnlyAHigherScore()
	{
		PlayerPrefs.SetInt("candyCountBest", 5);
		Level(calm: true);
		var score = Find<ScoreController>("score controller");
		ScoreController.candyCount = 3;
		// A best of 5 survives a score of 3, while 8 replaces it.
		score.BestScoreCalculate();
		Assert.Equal(5, PlayerPrefs.GetInt("candyCountBest"));
		ScoreController.candyCount = 8;
		score.BestScoreCalculate();
		Assert.Equal(8, PlayerPrefs.GetInt("candyCountBest"));
	}

	[Fact]
	public void JumpsRunOutInTheAirAndLandingRefillsThem()
	{
		Level(calm: true);
		// Of five quick jumps only four make a sound. After 4 s the monster has landed and can
		// jump again.
		Do("jump", "jump", "jump", "jump", "jump");
		Assert.Equal(4, Count("sound jump"));
		Do("wait 4", "jump");
		Assert.Equal(5, Count("sound jump"));
	}

	[Fact]
	public void ARocketHitBlocksJumpsAndTheQueuedJumpFiresOnLanding()
	{
		Level(calm: true);
		Do("jump", "wait 0.5");
		var rocket = Drop(LeftSpawner.spawnObjects[0], Monster.transform.position.x, Monster.transform.position.y + 1.2f);
		// Frames run until the rocket is gone, capped at 100. The hit blocks jumping, and the jump
		// asked for meanwhile fires on landing, so the count goes from 1 to 2.
		for (int i = 0; rocket && i < 100; i++) Engine.Frame();
		Assert.False(rocket);
		Assert.True(PlayerJump.blockJump);
		Do("jump");
		Assert.Equal(1, Count("sound jump"));
		Do("wait 1");
		Assert.False(PlayerJump.blockJump);
		Assert.Equal(2, Count("sound jump"));
	}

	[Theory]
	[InlineData(20, "rocket", 4)]
	[InlineData(50, "arrow", 4)]
	[InlineData(100, "box", 2)]
	public void ScoreBandsForceAWeaponAndShortenTheDelay(int score, string weapon, float divisor)
	{
		PlayerPrefs.SetInt("isFirstPlay", 1);
		Load("level1");
		Engine.Frame();
		ScoreController.candyCount = score;
		Assert.Equal(new[] { weapon }, Watch(8, "rocket", "arrow", "box"));
		// The spawn delays are read from the printed "delay= " lines using the invariant culture.
		// For example, at score 100 the second delay must be half of the first, to 3 decimals.
		var delays = Regex.Matches(Printed, @"delay= (\S+)").Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
		Assert.Equal(delays[0] / divisor, delays[1], 3);
	}

	[Fact]
	public void SecondSpawnersSwitchOnAt10And20Candies()
	{
		Level(calm: true);
		var game = Find<GameController>("game controller");
		// One frame after each change: 9 leaves the left second spawner off, 10 turns it on, and
		// the right one waits for 20.
		ScoreController.candyCount = 9;
		Engine.Frame();
		Assert.False(game.l_spawner2.activeInHierarchy);
		ScoreController.candyCount = 10;
		Engine.Frame();
		Assert.True(game.l_spawner2.activeInHierarchy);
		Assert.False(game.r_spawner2.activeInHierarchy);
		ScoreController.candyCount = 20;
		Engine.Frame();
		Assert.True(game.r_spawner2.activeInHierarchy);
	}

	[Theory]
	[InlineData("push", "effect push")]
	[InlineData("teleport", "effect disappear")]
	public void SkillsCountDownAndRefuseWhileLoadingOrAfterGameOver(string skill, string effect)
	{
		Level(calm: true);
		// Two seconds in, the skill is still loading: the status shows 8 and no effect is printed.
		// After game over it is refused as well.
		Do(skill);
		Assert.Contains($"{skill} 8 |", Scenes.Status());
		Do("wait 8.5");
		Assert.Contains($"{skill} ready |", Scenes.Status());
		Assert.Equal(0, Count(effect));
		Monster.transform.position = new Vector2(8, 0);
		Do("wait 1.2", skill);
		Assert.Equal(0, Count(effect));
	}
}
