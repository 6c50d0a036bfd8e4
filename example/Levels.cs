// The game's levels, built in code with the objects, names, tags, components and inspector values
// that the scripts look up or read (what Unity's scene files hold), and the host's button wiring.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Levels
{
	/// <summary>Registers every level in build order.</summary>
	public static void Register()
	{
		PlayerLoop.AddLevel("intro", Intro);
		PlayerLoop.AddLevel("menu", Menu);
		PlayerLoop.AddLevel("training", () => Training(typeof(MissionScript_1)));
		PlayerLoop.AddLevel("training1", () => Training(typeof(MissionScript_2)));
		PlayerLoop.AddLevel("training2", () => Training(typeof(MissionScript_3)));
		PlayerLoop.AddLevel("ranked", () => Game(true));
		PlayerLoop.AddLevel("endless", () => Game(false));
		PlayerLoop.AddLevel("gpg", () => new GameObject("GPG", typeof(TestGPGMenu)));
	}

	/// <summary>
	/// A click on a UI button: a button object of that name invokes its listeners; SCRIPT.METHOD calls
	/// that public method of that script in the level, as the inspector wires buttons.
	/// </summary>
	public static void Click(string button)
	{
		Button named = GameObject.Find(button)?.GetComponent<Button>();
		if (named != null)
		{
			named.onClick.Invoke();
			return;
		}
		string[] part = button.Split('.');
		Component script = PlayerLoop.Objects.Where(g => g.activeInHierarchy)
			.Select(g => g.GetComponent(part[0])).FirstOrDefault(c => c != null);
		if (script != null && part.Length == 2) script.GetType().GetMethod(part[1]).Invoke(script, null);
		else Console.WriteLine("no button " + button + " in the level");
	}

	static GameObject Panel(string name, float alpha)
	{
		GameObject go = new GameObject(name, typeof(RectTransform), typeof(CanvasGroup));
		go.GetComponent<CanvasGroup>().alpha = alpha;
		return go;
	}

	static Text Label(string name, string text)
	{
		Text label = new GameObject(name, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
		label.text = text;
		return label;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void Intro()
	{
		new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
		new GameObject("Animacja", typeof(Animator)).GetComponent<Animator>().clipLength = 3f;
		new GameObject("Fader", typeof(fader));
	}

	static void Menu()
	{
		new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
		new GameObject("Fader", typeof(fader_in));
		new GameObject("Data", typeof(data));
		new GameObject("Reklama", typeof(ReklamaCombo));
		new GameObject("PlayServices", typeof(GooglePlayServices));
		new GameObject("SoundHandler", typeof(SoundHandler));
		new GameObject("Music", typeof(AudioSource), typeof(MusicHandlerMenu)).GetComponent<MusicHandlerMenu>().muzyczka = Clip("menu-music");
		new GameObject("Button-sounds", typeof(RectTransform), typeof(Button), typeof(Image), typeof(MuteSoundsHandler));
		new GameObject("Settings", typeof(MenuSettingsButton));
		Panel("PanelMenu", 0);
		Panel("PanelButtons", 1);
		Panel("PanelGame", 0);
		new GameObject("PlayServicesButtons", typeof(PlayServicesButtons));
		new GameObject("TrainingManager", typeof(TrainingManager));
		TutorialHandler tutorial = new GameObject("TutorialHandler", typeof(TutorialHandler)).GetComponent<TutorialHandler>();
		tutorial.GameModes = Panel("GameModes", 1);
		tutorial.TutorialMode = Panel("TutorialMode", 1);
		tutorial.mission_number = Label("MissionNumber", string.Empty);
	}

	static void Player()
	{
		GameObject player = new GameObject("Player", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Animator), typeof(AudioSource),
			typeof(PlayerMovement), typeof(PlayerController), typeof(PlayerCollision)) { tag = "Player" };
		player.transform.position = new Vector3(-6, 0, 0);
		player.transform.localScale = new Vector3(0.8f, 0.6f, 1);
		player.GetComponent<PlayerMovement>().speed = 0.2f;
		player.GetComponent<PlayerController>().jump = Clip("jump");
		player.GetComponent<PlayerCollision>().hit = Clip("hit");
		player.GetComponent<PlayerCollision>().zap = Clip("zap");
	}

	static ObstacleSpawner.SpawnedObject Entry(string name, string tag, Type movement, float flySpeed, Vector3 scale, float minSeconds, float maxSeconds)
	{
		GameObject prefab = new GameObject(name, typeof(BoxCollider2D), movement) { tag = tag };
		prefab.transform.localScale = scale;
		movement.GetField("flySpeed").SetValue(prefab.GetComponent(movement.Name), flySpeed);
		return new ObstacleSpawner.SpawnedObject {
			Obiekt = PlayerLoop.Prefab(prefab), spawnPositionMin = new Vector3(12, -4, 0), spawnPositionMax = new Vector3(14, 6, 0),
			minDistanceToLast = 2, MinSeconds = minSeconds, MaxSeconds = maxSeconds,
		};
	}

	static void Spawner()
	{
		GameObject spawner = new GameObject("Spawner", typeof(ObstacleSpawner)) { tag = "ObsSpawner" };
		spawner.GetComponent<ObstacleSpawner>().ObjectsToSpawn = new[] {
			Entry("Meteor", "Obstacle", typeof(MeteoriteMovement), -3, Vector3.one, 1, 3),
			Entry("EnergyField", "Field", typeof(EnergyFieldMovement), -2, new Vector3(0.5f, 3, 1), 4, 8),
		};
	}

	static void Grey()
	{
		new GameObject("Grey", typeof(RectTransform), typeof(Image)).GetComponent<Image>().color = new Color(1, 1, 1, 0);
	}

	static void Training(Type mission)
	{
		Player();
		Panel("Panel", 0);
		Panel("Panel2", 0);
		Panel("Training", 0);
		Grey();
		GameObject script = new GameObject("Mission", mission);
		mission.GetField("text").SetValue(script.GetComponent(mission.Name), Label("Time", "15"));
		mission.GetField("licznik").SetValue(script.GetComponent(mission.Name), Label("Licznik", "Time left:"));
		new GameObject("MissionControls", typeof(MissionControls));
		if (mission == typeof(MissionScript_1)) new GameObject("TrainingMission1", typeof(TrainingMission1));
		Spawner();
	}

	static void Game(bool ranked)
	{
		Player();
		Panel("Panel", 0).AddComponent<RetryMenu>();
		Panel("Panel-RateUs", 0).AddComponent<RateUsInGame>();
		Text score = Label("Score", string.Empty);
		score.gameObject.AddComponent<Score>().text = score;
		new GameObject("Button-Pause", typeof(RectTransform), typeof(Button));
		new GameObject("PauseHandler", typeof(PauseButtonScript));
		Panel("Panel-Pause", 0);
		Grey();
		if (ranked) Panel("TutorialRanked", 1).AddComponent<TutorialRanked>();
		else
		{
			Panel("Tutorial", 1).AddComponent<TutorialEndless>();
			Panel("Training1", 1);
		}
		TapToStartScript tapToStart = new GameObject("TapToStart", typeof(TapToStartScript)).GetComponent<TapToStartScript>();
		tapToStart.count = Label("Count", string.Empty);
		tapToStart.tekst = Label("TapToStart-Text", "Tap to start");
		Spawner();
		new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 0, -10);
		ScrollingScript background = new GameObject("Background", typeof(ScrollingScript)).GetComponent<ScrollingScript>();
		background.speed = new Vector2(2, 0);
		background.isLooping = true;
		for (int i = 0; i < 3; i++)
		{
			GameObject tile = new GameObject("Tile" + i, typeof(Renderer));
			tile.transform.localScale = new Vector3(20, 12, 1);
			tile.transform.position = new Vector3(20 * i, 0, 5);
			tile.transform.SetParent(background.transform);
		}
		new GameObject("Earth", typeof(RotateEarth)).transform.position = new Vector3(10, -4, 4);
		StarsSimulate stars = new GameObject("Stars", typeof(ParticleSystem), typeof(StarsSimulate)).GetComponent<StarsSimulate>();
		stars.gwiazdki = stars.GetComponent<ParticleSystem>();
		stars.initTime = 10;
	}
}
