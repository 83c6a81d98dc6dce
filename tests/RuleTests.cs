using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void BestScoreKeepsOnlyAHigherScore()
	{
		PlayerPrefs.SetInt("candyCountBest", 5);
		Level();
		var score = Find<ScoreController>("score controller");
		ScoreController.candyCount = 3;
		score.BestScoreCalculate();
		Assert.Equal(5, PlayerPrefs.GetInt("candyCountBest"));
		ScoreController.candyCount = 8;
		score.BestScoreCalculate();
		Assert.Equal(8, PlayerPrefs.GetInt("candyCountBest"));
	}
}
