/*
 * Each test starts the title screen with Begin and checks the text log it returns, then drives it
 * through Do with a button press or a wait and checks the log of what followed.
 */
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
	[Fact]
	public void StartButtonLeavesTheTitleForTheCountDown()
	{
		var title = Begin();
		Assert.Contains("ad: banner loaded\nad: interstitial loaded\nanalytics: screen /top", title);
		Assert.Contains("gamefeat: init", title);
		Assert.Contains("label 0,0 379x607 splash", title);
		Assert.Contains("label 38,131 303x81 title\n", title);
		Assert.Contains("Record your play?", title);
		Assert.Contains("button 136,450 107x44 switch on", title);
		// Compared to three decimal places.
		Assert.Equal(-29.43f, Physics2D.gravity.y, 3);
		Assert.Equal("rounded-l-mplus-1mn-regular", GP.MY_FONT.name);
		Assert.Contains("sound click\nnend: icon ad removed\nscene CountDownScene", Do(StartButton));
	}

	[Fact]
	public void SwitchTurnsRecordingOffAndOn()
	{
		Begin();
		// Each press flips both the switch label and GP.DO_RECORD, so two presses restore the
		// starting state.
		Assert.Contains("switch off", Do(RecordSwitch));
		Assert.False(GP.DO_RECORD);
		Assert.Contains("switch on", Do(RecordSwitch));
		Assert.True(GP.DO_RECORD);
	}

	[Fact]
	public void JapaneseDeviceShowsTheJapaneseTitle()
	{
		Assert.Contains("label 38,131 303x81 title (Japanese)", Begin(SystemLanguage.Japanese));
	}

	[Fact]
	public void SplashEndsAfterItsTimeShowingTheIconAd()
	{
		Begin();
		// At 7.4 seconds the splash is still up; the extra 0.2 seconds, 7.6 in total, crosses its
		// end.
		var before = Do("wait 7.4");
		Assert.Contains("splash", before);
		Assert.DoesNotContain("icon ad shown", before);
		var after = Do("wait 0.2");
		Assert.Contains("nend: icon ad shown", after);
		Assert.DoesNotContain("splash", after);
	}
} // class TitleTests
