/*
 * Checks ScoreManager's time text and score saving: 65 seconds give 1 minute and 5 seconds,
 * "01:05", and 6015 give "100:15", since minutes are not capped at two digits.
 */
using UnityEngine;
using Xunit;

public class ScoreTests : Play
{
	[Fact]
	public void TimeStringPadsMinutesAndSecondsBelowTen()
	{
		Host.Start();
		ScoreManager score = ScoreManager.Instance;
		Assert.Equal("01:05", score.GetTimeString(65));
		Assert.Equal("01:19", score.GetTimeString(79));
		Assert.Equal("10:05", score.GetTimeString(605));
		Assert.Equal("100:15", score.GetTimeString(6015));
	}

	[Fact]
	public void SaveScoreStoresTheScoreUnderCoins()
	{
		Host.Start();
		ScoreManager.Instance.score = 42;
		Do("ScoreManager SaveScore");
		Assert.Equal(42, PlayerPrefs.GetInt("coins"));
	}
}
