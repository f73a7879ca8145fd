/*
 * Drives the share scene's leaderboard against the in-memory score table. It covers saving a typed
 * or default name, where the player's own row stands inside the top ten or below it, and sharing
 * the recorded video once before going to the next game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LeaderBoardTests : Play
{
	const string NameField = "click 100 30", SaveButton = "click 270 30", ShareButton = "click 247 93", NextButton = "click 190 503";

	static string ToBoard(int score)
	{
		Begin();
		GP.score = score;
		// LoadLevel only sets the next level; the frame after it loads the scene at its end, and
		// the wait then lets the new scene run.
		Application.LoadLevel("ShareScene");
		Engine.Frame();
		return Do("wait 0.02");
	}

	[Fact]
	public void SavedNameAndScoreStandOnTheNextBoardAtTheirRank()
	{
		var first = ToBoard(80000);
		Assert.Contains("analytics: screen /ranking", first);
		Assert.Contains("text Loading...", first);
		Assert.Contains("field 49,15 152x32 \"Your name here.\"", Do("wait 0.02"));
		var saved = Do(NameField, "type Ann", SaveButton);
		Assert.Contains("analytics: event Share/Parse.com/\nsound click\nparse: saved Ann 80000\nad: interstitial shown", saved);
		Assert.Contains("label 49,15 152x32 Ann\nbutton 216,15 114x32 saved", saved);
		// Begin leaves the static score table as it was, so Ann's saved 80000 is still there and
		// ranks tenth.
		Assert.Equal("10 80000 Ann", Board(ToBoard(0))[9]);
	}

	[Fact]
	public void YouStandsOnceInsideTheTopTen()
	{
		var rows = Board(ToBoard(999999));
		Assert.Equal("1 999999 YOU", rows[0]);
		Assert.Equal("2 412000 Hiro", rows[1]);
		Assert.Equal(11, rows.Count);
		Assert.Single(rows, r => r.Contains("YOU"));
	}

	[Fact]
	public void YouBelowTheTopTenComesLastWithItsPosition()
	{
		var rows = Board(ToBoard(0));
		Assert.Equal(11, rows.Count);
		Assert.Equal("1 412000 Hiro", rows[0]);
		// The rank is one more than the number of rows scoring 0 or more, and saves made by other
		// tests in the same process add rows, so a range is accepted.
		Assert.Matches("^1[3-9] 0 YOU$", rows[10]);
	}

	[Fact]
	public void UntouchedNameIsSavedAsPlayer()
	{
		ToBoard(1);
		Assert.Contains("parse: saved Player 1", Do(SaveButton));
	}

	[Fact]
	public void ShareOnceThenNextGame()
	{
		Begin();
		Assert.Contains("scene ShareScene", Do(StartButton, "wait 7", "click 1 1"));
		var shared = Do(ShareButton);
		Assert.Contains("analytics: event Share/Everyplay/\nsound click\nvideo: sharing score=0", shared);
		Assert.DoesNotContain("sharing", Do(ShareButton));
		Assert.Contains("sound click\nscene CountDownScene", Do(NextButton));
	}
} // class LeaderBoardTests
