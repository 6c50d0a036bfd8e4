// Plain stand-in for the Facebook SDK: a local user logs in, and a feed post is printed instead of sent.
using System;
using System.Collections.Generic;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isGameShown);
	public delegate void FacebookDelegate(FBResult result);

	public class FBResult
	{
		public string Text { get; }
		public FBResult(string text) { Text = text; }
	}

	public static class FB
	{
		public static bool IsLoggedIn { get; private set; }

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
		{
			onInitComplete();
		}

		public static void Login(string scope, FacebookDelegate callback)
		{
			IsLoggedIn = true;
			Console.WriteLine("FB: logged in as " + Environment.UserName + " (" + scope + ")");
			callback(new FBResult("logged in"));
		}

		public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
			string picture, string mediaSource, string actionName, string actionLink, string reference,
			Dictionary<string, string[]> properties, FacebookDelegate callback)
		{
			Console.WriteLine("FB: feed post " + link + " | " + linkName + " | " + linkDescription + " | " + picture + " | " + actionName + " " + actionLink);
			callback(new FBResult("posted: " + linkDescription));
		}
	}
}
