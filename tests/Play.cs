// Plays the game through the host's scenes on the engine stand-in, as the program joins them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Statics persist between tests, so they run one at a time and each starts with Begin.
/// </summary>
public abstract class Play
{
	protected const string StartButton = "click 189 303";
	protected const string RecordSwitch = "click 189 472";

	// The statics where a fresh start of the program has them, then the title scene's first frame.
	protected static string Begin(SystemLanguage language = SystemLanguage.English)
	{
		Physics2D.gravity = new Vector2(0, -9.81f);
		Time.timeScale = 1;
		Application.systemLanguage = language;
		GP.DO_RECORD = true;
		GP.PLAY_COUNT = 0;
		GP.ALREADY_SHOWED = false;
		GP.score = 0;
		Engine.reports.Clear();
		return Program.Start();
	}

	protected static string Do(params string[] commands)
	{
		return string.Concat(commands.Select(Program.Command));
	}

	// Runs frames until the condition holds.
	protected static void Until(Func<bool> condition)
	{
		// Capped at 2000 frames, about 33 s at timeScale 1, so a failure ends instead of hanging.
		for (int i = 0; i < 2000 && !condition(); i++)
			Engine.Frame();
		Assert.True(condition());
	}

	// From the title's start button through the count-down into the run.
	protected static Move ToGame()
	{
		Begin();
		// 2.1 s covers the three 0.7 s count-down steps.
		Assert.Contains("scene GameScene", Do(StartButton, "wait 2.1"));
		return Engine.Components<Move>().Single();
	}

	// The leaderboard's rows, one a line: rank, score, name.
	protected static List<string> Board(string screen)
	{
		// Labels at x 53, 87 and 155 are rank, score and name; they are grouped by y, keeping the
		// text after kind, place and size.
		return screen.Split('\n').Where(l => l.StartsWith("label 53,") || l.StartsWith("label 87,") || l.StartsWith("label 155,"))
			.GroupBy(l => l.Split(' ')[1].Split(',')[1]).Select(g => string.Join(" ", g.Select(l => l.Split(' ', 4)[3]))).ToList();
	}
} // class Play
