/*
 * Runs the ranked and endless scenes frame by frame through PlayerLoop to check gameplay: gravity
 * flips and growth, deaths by obstacle or by leaving the band, obstacle spawning, scoring,
 * tutorials, pause, background wrapping and the retry and menu actions. Each test starts a scene
 * with Play or Load, then reads results from scene objects, PlayerPrefs, panel alpha and the
 * Printed log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void TapFlipsGravityOncePerCooldownAndGravityGrows()
	{
		Play("ranked");
		Rigidbody2D body = Player.GetComponent<Rigidbody2D>();
		Assert.True(body.gravityScale > 0);
		PlayerLoop.Run(0.2f);
		PlayerLoop.Tap();
		PlayerLoop.Frame();
		Assert.True(body.gravityScale < 0);
		// A second tap one frame later falls inside the cooldown and keeps the sign; 0.1 s later
		// the next tap flips it back.
		PlayerLoop.Tap();
		PlayerLoop.Frame();
		Assert.True(body.gravityScale < 0);
		PlayerLoop.Run(0.1f);
		PlayerLoop.Tap();
		PlayerLoop.Frame();
		Assert.True(body.gravityScale > 0);
		// Gravity keeps its sign but grows in size: over 0.5 s, -2.4 becomes about -2.5.
		body.gravityScale = -2.4f;
		PlayerLoop.Run(0.5f);
		Assert.Equal(-2.5, body.gravityScale, 0.01);
	}

	[Fact]
	public void MeteorOrFieldHitFreezesThenClearsObstaclesAndEndsTheRun()
	{
		for (int entry = 0; entry < 2; entry++)
		{
			Play("ranked");
			Rigidbody2D body = Player.GetComponent<Rigidbody2D>();
			ObstacleSpawner spawner = GameObject.FindGameObjectWithTag("ObsSpawner").GetComponent<ObstacleSpawner>();
			// Entry 0 carries MeteoriteMovement and entry 1 EnergyFieldMovement; spawning either
			// on the player makes the next frames register a hit.
			GameObject hit = (GameObject)Object.Instantiate(spawner.ObjectsToSpawn[entry].Obiekt, Player.transform.position, Quaternion.identity);
			while (Player.GetComponent<PlayerCollision>().live) PlayerLoop.Frame();
			Assert.False(((Behaviour)hit.GetComponent(entry == 0 ? "MeteoriteMovement" : "EnergyFieldMovement")).enabled);
			// A meteor hit leaves gravity at 3, a field hit at 0.
			Assert.Equal(entry == 0 ? 3 : 0, body.gravityScale, 0.01);
			Assert.Contains(entry == 0 ? "PlayOneShot hit" : "PlayOneShot zap", Printed);
			Assert.Null(GameObject.FindGameObjectWithTag("ObsSpawner"));
			// Measured from death: at 2.15 s the panel is still hidden and the hit object alive,
			// by 2.25 s the panel shows and every obstacle and field is gone, and the player lasts
			// until about 2.35 s.
			PlayerLoop.Run(2.15f);
			Assert.Equal(0, Alpha("Panel"));
			Assert.True(hit);
			PlayerLoop.Run(0.1f);
			Assert.Equal(1, Alpha("Panel"));
			Assert.False(hit);
			Assert.Empty(GameObject.FindGameObjectsWithTag("Obstacle").Concat(GameObject.FindGameObjectsWithTag("Field")));
			Assert.NotNull(Player);
			PlayerLoop.Run(0.1f);
			Assert.Null(Player);
		}
	}

	[Fact]
	public void LeavingTheBandEndsTheRunAtOnce()
	{
		foreach (float y in new[] { -5.6f, 8.1f })
		{
			Play("ranked");
			// y = -5.6 lies below the band and 8.1 above it; a single frame must destroy the
			// player and show the end panel and grey overlay.
			Player.transform.position = new Vector3(-6, y, 0);
			PlayerLoop.Frame();
			Assert.Null(Player);
			Assert.Equal(1, Alpha("Panel"));
			Assert.Equal(1, Get<Image>("Grey").color.a);
		}
	}

	[Fact]
	public void ObstaclesSpawnInTheirBoxAtTheirIntervalsDriftLeftAndGoPastMinus17()
	{
		Play("ranked");
		Hover();
		List<(GameObject go, float time, Vector3 at)> spawned = new List<(GameObject, float, Vector3)>();
		// Fourteen seconds at 60 frames each, recording every new obstacle or field once with the
		// time and place it appeared.
		for (int frame = 0; frame < 60 * 14; frame++)
		{
			PlayerLoop.Frame();
			foreach (GameObject go in GameObject.FindGameObjectsWithTag("Obstacle").Concat(GameObject.FindGameObjectsWithTag("Field")))
				if (!spawned.Any(s => ReferenceEquals(s.go, go))) spawned.Add((go, Time.time, go.transform.position));
		}
		foreach (string tag in new[] { "Obstacle", "Field" })
		{
			var kind = spawned.Where(s => s.go.tag == tag).ToList();
			Assert.NotEmpty(kind);
			Assert.All(kind, s => Assert.True(s.at.x >= 12 && s.at.x <= 14 && s.at.y >= -4 && s.at.y <= 6));
			for (int i = 1; i < kind.Count; i++)
			{
				// Gaps between spawns of one kind stay within 1–3 s for obstacles and 4–8 s for
				// fields, with 0.02 s slack for frame rounding.
				Assert.InRange(kind[i].time - kind[i - 1].time, tag == "Field" ? 4f : 1f, tag == "Field" ? 8.02f : 3.02f);
				Assert.True(Vector3.Distance(kind[i].at, kind[i - 1].at) >= 2);
			}
		}
		Assert.False(spawned[0].go);
		var field = spawned.First(s => s.go.tag == "Field");
		Assert.True(field.go.transform.position.x < field.at.x);
		Assert.Equal(field.at.y, field.go.transform.position.y);
		// Placed just right of -17, the field's next leftward step crosses the limit and it is
		// destroyed.
		field.go.transform.position = new Vector3(-16.99f, 0, 0);
		PlayerLoop.Frame();
		Assert.False(field.go);
		// After a spawn at the box centre no point lies 8 away, so the rule is dropped, not retried forever.
		ObstacleSpawner.SpawnedObject entry = GameObject.FindGameObjectWithTag("ObsSpawner").GetComponent<ObstacleSpawner>().ObjectsToSpawn[0];
		(entry.minDistanceToLast, entry.LastPosition) = (8, new Vector3(13, 1, 0));
		entry.setTimeToSpawn(0);
		// The frame runs on a task with a 5 s limit so an endless retry loop fails the test
		// instead of hanging it.
		Assert.True(System.Threading.Tasks.Task.Run(() => PlayerLoop.Frame()).Wait(5000));
		Assert.NotEqual(new Vector3(13, 1, 0), entry.LastPosition);
	}

	[Fact]
	public void ScoreCountsAfterThreeSecondsMovesOntoThePanelAndSavesAHigherScore()
	{
		PlayerPrefs.SetInt("score", 5);
		Play("ranked");
		Hover();
		Text text = Get<Text>("Score");
		// At 2.8 s nothing is counted yet; by 10.1 s the score reads 6, above the saved 5, so
		// dying must overwrite the stored value.
		PlayerLoop.Run(2.8f);
		Assert.Equal("S C O R E :  0", text.text);
		PlayerLoop.Run(7.3f);
		Assert.Equal("S C O R E :  6", text.text);
		FlyOff();
		Assert.Same(GameObject.Find("Panel").transform, text.transform.parent);
		Assert.Equal(6, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void TutorialsShowAndFreezeOnFirstPlayOnlyAndTheFirstTapStarts()
	{
		Load("ranked");
		// The first ranked load shows its tutorial with time frozen; NeverShowAgain hides it for
		// every later load.
		Assert.Equal((1f, 0f), (Alpha("TutorialRanked"), Time.timeScale));
		Press("TutorialRanked.NeverShowAgain");
		Assert.Equal(0, Alpha("TutorialRanked"));
		Load("ranked");
		Assert.Equal(0, Alpha("TutorialRanked"));
		Load("endless");
		Assert.Equal(1, Alpha("Tutorial"));
		Press("TutorialEndless.Roger");
		Assert.Equal(0, Alpha("Tutorial"));
		Load("endless");
		Assert.Equal(0, Alpha("Tutorial"));
		// With both tutorials dismissed, endless waits frozen on the tap-to-start prompt until the
		// first tap.
		Text count = Get<Text>("Count"), tekst = Get<Text>("TapToStart-Text");
		Assert.Equal((0f, false, true), (Time.timeScale, count.enabled, tekst.enabled));
		PlayerLoop.Tap();
		PlayerLoop.Frame();
		Assert.Equal((1f, true, false), (Time.timeScale, count.enabled, tekst.enabled));
	}

	[Fact]
	public void PauseFreezesAndShowsItsPanelAndThePauseButtonHidesWhileFrozenOrDead()
	{
		Play("ranked");
		PlayerLoop.Frame();
		GameObject button = GameObject.Find("Button-Pause");
		Press("PauseButtonScript.Pause");
		Assert.Equal((0f, 1f, false), (Time.timeScale, Alpha("Panel-Pause"), button.activeInHierarchy));
		Press("PauseButtonScript.Unpause");
		Assert.Equal((1f, 0f, true), (Time.timeScale, Alpha("Panel-Pause"), button.activeInHierarchy));
		FlyOff();
		Assert.False(button.activeInHierarchy);
	}

	[Fact]
	public void BackgroundTileLeavingTheCameraMovesAfterTheLastAndTheEarthWraps()
	{
		Play("ranked");
		Transform first = GameObject.Find("Tile0").transform, last = GameObject.Find("Tile2").transform;
		PlayerLoop.Run(9f);
		// After 9 s Tile0 is still behind Tile2; by 10 s it has left the camera and been moved 20
		// units past Tile2.
		Assert.True(first.position.x < last.position.x);
		PlayerLoop.Run(1f);
		Assert.Equal(last.position.x + 20, first.position.x, 3);
		Transform earth = GameObject.Find("Earth").transform;
		// Just past -15 on the left, the earth wraps to x = 15 in one frame.
		earth.position = new Vector3(-15.1f, -4, 4);
		PlayerLoop.Frame();
		Assert.Equal(15, earth.position.x);
	}

	[Fact]
	public void RetryReloadsTheLevelAndMenuGoesBack()
	{
		Play("endless");
		FlyOff();
		// OnMouseEnter acts as retry and reloads endless; OnMouseExit returns to the menu.
		Press("RetryMenu.OnMouseEnter");
		Assert.Equal("endless", Application.loadedLevelName);
		Assert.NotNull(Player);
		Press("RetryMenu.OnMouseExit");
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
