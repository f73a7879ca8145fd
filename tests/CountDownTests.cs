/*
 * Checks what the title's start button leads to: a count-down of three, two, one into the run,
 * video recording unless its switch is off, and an interstitial ad on a replay but not on the
 * reload that follows it.
 */
using UnityEngine;
using Xunit;

public class CountDownTests : Play
{
	[Fact]
	public void CountsThreeTwoOneIntoTheRunWhileRecording()
	{
		Begin();
		var three = Do(StartButton);
		Assert.Contains("video: recording", three);
		Assert.DoesNotContain("ad: interstitial shown", three);
		Assert.Contains("text 3", three);
		Assert.Contains("text 2", Do("wait 0.7"));
		Assert.Contains("text 1", Do("wait 0.7"));
		Assert.Contains("scene GameScene", Do("wait 0.7"));
		Assert.Equal(1, GP.PLAY_COUNT);
	}

	[Fact]
	public void ReplayShowsAnAdButNotTwiceRunning()
	{
		Begin();
		GP.PLAY_COUNT = 1;
		// Makes Random.Range give the same numbers on every run of this test.
		Random.seed = 0;
		Assert.Contains("ad: interstitial shown", Do(StartButton));
		Assert.True(GP.ALREADY_SHOWED);
		Application.LoadLevel("CountDownScene");
		Engine.Frame();
		Assert.DoesNotContain("ad: interstitial shown", Do("wait 0.02"));
		Assert.False(GP.ALREADY_SHOWED);
	}

	[Fact]
	public void NoRecordingWhenTheSwitchIsOff()
	{
		Begin();
		Do(RecordSwitch);
		Assert.DoesNotContain("video: recording", Do(StartButton));
	}
} // class CountDownTests
