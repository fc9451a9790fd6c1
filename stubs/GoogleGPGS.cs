// Stand-in for the Google Play Games leaderboard service: reaches no server; keeps each leaderboard's
// best score in memory and prints what it is asked.
using System.Collections.Generic;
using UnityEngine;

public class GoogleGPGS
{
	static GoogleGPGS mInstance;
	Dictionary<string, long> best = new Dictionary<string, long>();

	public static GoogleGPGS Instance() { return mInstance ??= new GoogleGPGS(); }

	public void SubmitScore(string leaderboardId, long score)
	{
		Debug.Log("GoogleGPGS: SubmitScore " + leaderboardId + " " + score);
		if (!best.TryGetValue(leaderboardId, out long old) || score > old) best[leaderboardId] = score;
	}

	public void ShowAllLeaderboards()
	{
		Debug.Log("GoogleGPGS: ShowAllLeaderboards");
		foreach (KeyValuePair<string, long> board in best) Debug.Log("  " + board.Key + ": " + board.Value);
	}
}
