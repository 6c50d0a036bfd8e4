// The start: does what the Unity player does for the game's scripts. It starts the web server stand-in,
// loads a level (default intro) and plays the player's input from standard input, one command a line:
// tap, click SCRIPT.METHOD (or a button's name), gui LABEL, wait SECONDS, show, and load LEVEL for the
// menu's game-mode buttons, whose script is not among the game's files.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

StudioWebServer.UseAsProxy();
Levels.Register();
Application.LoadLevel(args.Length > 0 ? args[0] : "intro");
PlayerLoop.Frame();

for (string line; (line = Console.ReadLine()) != null;)
{
	string[] word = line.Trim().Split(' ', 2);
	Console.WriteLine("> " + line.Trim());
	switch (word[0])
	{
		case "tap": PlayerLoop.Tap(); PlayerLoop.Frame(); break;
		case "click": Levels.Click(word[1]); PlayerLoop.Frame(); break;
		case "gui": PlayerLoop.ClickGUI(word[1]); PlayerLoop.Frame(); break;
		case "load": Application.LoadLevel(word[1]); PlayerLoop.Frame(); break;
		case "wait": PlayerLoop.Run(float.Parse(word[1], CultureInfo.InvariantCulture)); break;
		case "show":
			Console.WriteLine("level " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
			foreach (GameObject go in PlayerLoop.Objects.Where(g => g.activeInHierarchy))
			{
				if (go.GetComponent<CanvasGroup>()?.alpha == 1) Console.WriteLine("  panel " + go.name);
				if (go.GetComponent<Text>() is Text text && text.enabled) Console.WriteLine("  text " + go.name + ": " + text.text);
			}
			break;
		default: Console.WriteLine("unknown command"); break;
	}
}
