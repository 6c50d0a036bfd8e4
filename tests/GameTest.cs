using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine with the example's levels and the web server stand-in, and
/// reads what the game printed.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter printed = new StringWriter();

	protected GameTest()
	{
		PlayerLoop.Reset();
		Levels.Register();
		StudioWebServer.UseAsProxy();
		GoogleMobileAds.Api.InterstitialAd.NoFill = false;
		Console.SetOut(printed);
	}

	protected string Printed => printed.ToString();
	protected int Count(string text) => Printed.Split('\n').Count(line => line.Contains(text));

	/// <summary>Loads a level and runs its first frame.</summary>
	protected static void Load(string level)
	{
		Application.LoadLevel(level);
		PlayerLoop.Frame();
		PlayerLoop.Frame();
	}

	/// <summary>A UI button, then the frames that follow it.</summary>
	protected static void Press(string button)
	{
		Levels.Click(button);
		PlayerLoop.Frame();
		PlayerLoop.Frame();
	}

	/// <summary>Ranked or endless with the tutorials seen, started with a tap.</summary>
	protected static void Play(string level)
	{
		PlayerPrefs.SetInt("NoShowRanked", 1);
		PlayerPrefs.SetInt("NoShow", 1);
		Load(level);
		PlayerLoop.Tap();
		PlayerLoop.Frame();
	}

	protected static GameObject Player => GameObject.Find("Player");

	/// <summary>Without its body the player neither falls nor collides, so it lives on.</summary>
	protected static void Hover()
	{
		UnityEngine.Object.Destroy(Player.GetComponent<Rigidbody2D>());
		PlayerLoop.Frame();
	}

	protected static void FlyOff()
	{
		Player.transform.position = new Vector3(-6, -6, 0);
		PlayerLoop.Run(0.1f);
	}

	protected static float Alpha(string panel) => GameObject.Find(panel).GetComponent<CanvasGroup>().alpha;
	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
