/*
 * Plays runs of the game. A tap timed at the right spot scores a PERFECT jump before the run ends
 * in a hole, and a tap then leads to the leaderboard. Other tests check the timing thresholds, the
 * running score and jumps left for each status, and a clear once four missed taps leave no jumps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
	[Fact]
	public void TimedTapScoresThenTheHoleEndsTheRunAndATapGoesToTheBoard()
	{
		var move = ToGame();
		Until(() => GP.currentLocalX > 12 && !GP.isJumping);
		Until(() => GP.currentLocalX >= 21.75f);
		var tap = Do("click 1 1");
		Assert.Contains("sound jump excellent\nparticles\nvibration", tap);
		Assert.Contains("text PERFECT\ntext +2\ntext " + move.score, tap);
		Assert.Contains("SCORE:" + move.score, tap);
		Assert.Contains("LEFT:11", tap);
		Assert.True(move.score >= 27000);
		// The game's end shows as Time.timeScale set to 0; the check after the last tap proves
		// that leaving the scene sets it back to 1.
		Until(() => Time.timeScale == 0);
		var over = Do("wait 0.1");
		Assert.Contains("sound stopped music\nvideo: recording stopped\nanalytics: screen /gameover", over);
		Assert.Contains("text GAME OVER", over);
		Assert.Equal(move.score, GP.score);
		Assert.Contains("scene ShareScene", Do("click 1 1"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void StatusesScoreAndJumpsLeftFollowTheTiming()
	{
		var move = ToGame();
		Assert.Equal(new[] { "PERFECT", "GREAT", "GOOD", "POOR", "MISS" }, new[] { 0.9f, 0.75f, 0.5f, 0.25f, 0.2499f }.Select(move.evaluate));
		// Totals carry over on the same Move: the score grows by 30000, 28800, 6000, 1500, then
		// nothing, and jumps left go 11, 11, 10, 8, 5.
		var steps = new[] { (1f, "PERFECT", "jump excellent", 30000, 11), (0.8f, "GREAT", "jump excellent", 58800, 11),
			(0.6f, "GOOD", "jump", 64800, 10), (0.3f, "POOR", "jump miss", 66300, 8), (-0.5f, "MISS", "jump miss", 66300, 5) };
		foreach (var (position, status, sound, score, left) in steps)
		{
			move.effect(status);
			move.calculateScore(position, status);
			var screen = Do("wait 0.02");
			Assert.Contains("sound " + sound + "\n", screen);
			Assert.Contains("text " + status, screen);
			Assert.Equal(score, move.score);
			Assert.Contains("LEFT:" + left, screen);
		}
	}

	[Fact]
	public void ClearWhenNoJumpsAreLeft()
	{
		var move = ToGame();
		for (int i = 0; i < 4; i++)
		{
			Until(() => GP.currentLocalX > 12 && !GP.isJumping);
			Assert.Contains("text MISS\ntext -2\ntext 0", Do("click 1 1"));
		}
		Until(() => Time.timeScale == 0);
		var end = Do("wait 0.1");
		Assert.Contains("analytics: screen /clear", end);
		Assert.Contains("text CLEAR", end);
		Assert.Contains("LEFT:0", end);
	}
} // class RunTests
