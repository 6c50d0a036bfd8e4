// Plain stand-in for the Google Mobile Ads plugin: its network always fills, unless a test asks for no fill,
// and a shown interstitial prints one line and is closed by the player at once.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public readonly List<string> keywords = new List<string>();
		public readonly Dictionary<string, string> extras = new Dictionary<string, string>();

		public class Builder
		{
			readonly AdRequest request = new AdRequest();
			public Builder AddKeyword(string keyword) { request.keywords.Add(keyword); return this; }
			public Builder AddExtra(string key, string value) { request.extras[key] = value; return this; }
			public AdRequest Build() => request;
		}
	}

	public class InterstitialAd
	{
		/// <summary>Set only by a test: the network then has no ad to give.</summary>
		public static bool NoFill;
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = !NoFill; }
		public bool IsLoaded() => loaded;
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("AdMob: interstitial shown (" + adUnitId + ")");
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
		public void Destroy() { loaded = false; }
	}
}
