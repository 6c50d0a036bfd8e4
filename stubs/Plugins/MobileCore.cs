// Plain stand-in for the MobileCore plugin: its interstitial prints one line.
using UnityEngine;

namespace UnityAndroid
{
	public class MobilecoreUserProperties
	{
		public int minAge, maxAge, gender;
		public void setAgeRange(int min, int max) { minAge = min; maxAge = max; }
		public void setGender(int value) { gender = value; }
	}

	public class MobilecoreAndroid
	{
		readonly string devHash;

		public MobilecoreAndroid(string devHash, int logLevel, GameObject receiver, MobilecoreUserProperties properties, string[] options)
		{
			this.devHash = devHash;
		}

		public void ShowInterstitial() { System.Console.WriteLine("MobileCore: interstitial shown (" + devHash + ")"); }
	}
}
