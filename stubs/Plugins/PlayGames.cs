// Plain stand-in for the Google Play Games plugin: a local player signs in, and achievements,
// steps and leaderboard scores are kept in memory and printed instead of sent to Google.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		readonly Dictionary<string, int> steps = new Dictionary<string, int>();
		readonly Dictionary<string, long> boards = new Dictionary<string, long>();

		public static void Activate() { Social.Active = instance; }

		public ILocalUser localUser => this;
		public bool authenticated { get; private set; }
		public string id => authenticated ? Environment.UserName : string.Empty;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("PlayGames: signed in as " + id);
			callback(true);
		}

		public void SignOut()
		{
			authenticated = false;
			Console.WriteLine("PlayGames: signed out");
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (Report(callback)) return;
			achievements[achievementID] = progress;
			Console.WriteLine("PlayGames: achievement " + achievementID + " " + progress + "%");
			callback(true);
		}

		public void IncrementAchievement(string achievementID, int numSteps, Action<bool> callback)
		{
			if (Report(callback)) return;
			steps[achievementID] = steps.GetValueOrDefault(achievementID) + numSteps;
			Console.WriteLine("PlayGames: achievement " + achievementID + " +" + numSteps + " steps = " + steps[achievementID]);
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (Report(callback)) return;
			boards[board] = Math.Max(score, boards.GetValueOrDefault(board, long.MinValue));
			Console.WriteLine("PlayGames: score " + score + " on " + board);
			callback(true);
		}

		/// <summary>Calls back false, and answers true, when nobody is signed in.</summary>
		bool Report(Action<bool> callback)
		{
			if (!authenticated) callback(false);
			return !authenticated;
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("PlayGames: achievements UI");
			foreach (var a in achievements) Console.WriteLine("  " + a.Key + " " + a.Value + "%");
			foreach (var s in steps) Console.WriteLine("  " + s.Key + " " + s.Value + " steps");
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("PlayGames: leaderboards UI");
			foreach (var b in boards) Console.WriteLine("  " + b.Key + " best " + b.Value);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			Console.WriteLine("PlayGames: leaderboard UI " + leaderboardId + (boards.TryGetValue(leaderboardId, out long best) ? " best " + best : " (no score)"));
		}
	}
}
