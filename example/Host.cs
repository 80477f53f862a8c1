using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host's part of Unity: frames of a fixed 1/30 s on a 1280 by 800 screen, with the typed
/// keys and clicks passed on.
/// </summary>
public static class Host
{
	public const float FrameSeconds = 1f / 30f;

	static Host()
	{
		Screen.width = 1280;
		Screen.height = 800;
		Frames.buildList = Scenes.BuildList;
		Frames.buildScene = Scenes.Build;
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
		case "key":
			Hold(w[1], FrameSeconds);
			break;
		case "hold":
			Hold(w[1], Number(w[2]));
			break;
		case "click":
			Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0f);
			Input.mouseUp = true;
			Frames.Step(FrameSeconds);
			break;
		case "wait":
			Wait(Number(w[1]));
			break;
		case "load":
			// As the menu's level choice would, "levelN" names the current level; as the editor's
			// play button would, the game starts with time running.
			int level = Scenes.LevelNumber(w[1]);
			if (level >= 0)
				MenuPage.currentLevel = level;
			Time.timeScale = 1f;
			Open(w[1]);
			break;
		// The flight gameplay is not in this code: these end a level with its score.
		case "complete":
			MenuPage.lvlscore = (int)Number(w[1]);
			PlayerPrefs.SetInt(GameEnums.timeRemained, (int)Number(w[2]));
			Open("LevelComplete");
			break;
		case "fail":
			MenuPage.lvlscore = (int)Number(w[1]);
			Open("LevelFailed");
			break;
		case "pause":
		case "resume":
			Frames.SendPause(w[0] == "pause");
			break;
		case "show":
			Scenes.Show();
			break;
		default:
			throw new ArgumentException(line);
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Loads the scene and runs its first frame.
	/// </summary>
	static void Open(string scene)
	{
		Frames.Load(scene);
		Frames.Step(FrameSeconds);
	}

	/// <summary>
	/// The key is pressed on the first frame and held for the rest.
	/// </summary>
	static void Hold(string key, float seconds)
	{
		KeyCode code = (KeyCode)Enum.Parse(typeof(KeyCode), key);
		Input.keysDown.Add(code);
		Input.keysHeld.Add(code);
		Wait(seconds);
		Input.keysHeld.Remove(code);
	}

	static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0; i--)
			Frames.Step(FrameSeconds);
	}
}
