// Part of the plain stand-in for the Unity engine: the Social API and its plain local platform.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string id { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	/// <summary>The engine's own platform: nobody can sign in, so every report fails.</summary>
	class Local : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser => this;
		public bool authenticated => false;
		public string id => "0";
		public void Authenticate(Action<bool> callback) => callback(false);
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
		public void ReportScore(long score, string board, Action<bool> callback) => callback(false);
		public void ShowAchievementsUI() { }
		public void ShowLeaderboardUI() { }
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();
		public static ILocalUser localUser => Active.localUser;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
	}
}
