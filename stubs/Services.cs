// Stand-ins for the phone's services (not rebuilt): UnityEngine.Advertisements (ads) and
// UnityEngine.Social (leaderboards and achievements). Each prints what it shows.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static string gameId;

		public static void Initialize(string gameId) { Advertisement.gameId = gameId; }
		public static bool IsReady() { return gameId != null; }
		public static void Show() { Console.WriteLine("Ad: interstitial"); }

		// A rewarded video here is always watched to the end.
		public static void Show(string placementId, ShowOptions showOptions)
		{
			Console.WriteLine("Ad: " + placementId + " watched");
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static readonly Dictionary<string, long> best = new Dictionary<string, long>();

		// Each board keeps its best score.
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			best[board] = best.TryGetValue(board, out long old) ? Math.Max(old, score) : score;
			Console.WriteLine("Social: score " + score + " reported to " + board);
			callback(true);
		}

		public static void ShowLeaderboardUI() { Show("leaderboards"); }
		public static void ShowAchievementsUI() { Show("achievements"); }

		static void Show(string what)
		{
			Console.WriteLine("Social: " + what + " shown; best " + string.Join(", ", best.Select(b => b.Key + " " + b.Value)));
		}
	}
}
