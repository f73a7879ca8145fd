// Stand-in for the Parse cloud leaderboard: a table of (name, score) rows kept in memory for the run,
// starting from scores.csv beside this file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

public class AccessParse : MonoBehaviour
{
	static List<KeyValuePair<string, int>> table = Load();
	string[,] scores = new string[3, 10];
	int position;
	Task task;

	static List<KeyValuePair<string, int>> Load()
	{
		var text = new StreamReader(typeof(AccessParse).Assembly.GetManifestResourceStream("scores.csv")).ReadToEnd();
		return text.Split('\n').Where(l => l != "").Select(l => l.Split(',')).Select(r => new KeyValuePair<string, int>(r[0], int.Parse(r[1]))).ToList();
	}

	// The top ten, highest first ([0, i] the name, [2, i] the score), and the rank that the score takes.
	public void get(int score)
	{
		var top = table.OrderByDescending(r => r.Value).Take(10).ToList();
		for (int i = 0; i < top.Count; i++)
		{
			scores[0, i] = top[i].Key;
			scores[2, i] = top[i].Value.ToString();
		}
		position = 1 + table.Count(r => r.Value >= score);
	}

	public string[,] getArray()
	{
		return scores;
	}

	public int getPosition()
	{
		return position;
	}

	public void save(string name, int score)
	{
		table.Add(new KeyValuePair<string, int>(name, score));
		task = Task.CompletedTask;
		Engine.Report(string.Format("parse: saved {0} {1}", name, score));
	}

	public Task getTask()
	{
		return task;
	}
} // class AccessParse
