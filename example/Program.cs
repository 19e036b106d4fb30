using System;
using System.Collections.Generic;
using System.Globalization;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays mission N (3 to 12 or 21) at 60 frames per second of game time. Each input line is
/// "SECONDS [BUTTON ...] [AXIS=VALUE ...]", held for that long; the HUD's changes, the log, the
/// sounds and the scene asked for are printed.
/// </summary>
public static class Program
{
	public const float FrameTime = 1f / 60f;

	public static int Main(string[] args)
	{
		int index;
		if (args.Length < 1 || !int.TryParse(args[0], out index) || !((index >= 3 && index <= 12) || index == 21))
		{
			Console.Error.WriteLine("usage: example N   (N is a mission, 3 to 12 or 21; input lines on standard input)");
			return 2;
		}
		for (int i = 1; i <= 36; i++) SteamStandIn.RegisterAchievement("ACH_" + i.ToString("00"), "Achievement " + i, "");

		Mission mission = Mission.Build(index);
		Dictionary<Text, string> shown = new Dictionary<Text, string>();
		string line;
		int number = 0;
		while ((line = Console.ReadLine()) != null)
		{
			number++;
			float seconds;
			List<string> buttons;
			Dictionary<string, float> axes;
			if (!Parse(line, out seconds, out buttons, out axes))
			{
				Console.WriteLine("Input line " + number + " skipped: " + line);
				continue;
			}
			Engine.SetInput(buttons, axes);
			for (int f = 0; f < Math.Round(seconds / FrameTime); f++)
			{
				Engine.Frame(FrameTime);
				Show(mission, shown);
				string scene = Engine.RequestedScene;
				if (scene == null) continue;
				if (scene != Mission.SceneName(index))
				{
					Console.WriteLine("Scene asked for: " + scene);
					return 0;
				}
				Console.WriteLine("Scene asked for: " + scene + " (the same mission, built again)");
				mission = Mission.Build(index);
				shown.Clear();
				Engine.SetInput(buttons, axes);
			}
		}
		Console.WriteLine("End of input");
		return 0;
	}

	static void Show(Mission mission, Dictionary<Text, string> shown)
	{
		List<Text> texts = new List<Text>(mission.Hud);
		texts.Add(mission.HighScore);
		foreach (Text t in texts)
		{
			string last;
			if (t.text == null || (shown.TryGetValue(t, out last) && last == t.text)) continue;
			shown[t] = t.text;
			Console.WriteLine("HUD " + t.name + ": " + t.text);
		}
	}

	/// <summary>Reads "SECONDS [BUTTON ...] [AXIS=VALUE ...]"; false for a line it cannot read.</summary>
	public static bool Parse(string line, out float seconds, out List<string> buttons, out Dictionary<string, float> axes)
	{
		buttons = new List<string>();
		axes = new Dictionary<string, float>();
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || !float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0f)
		{
			seconds = 0f;
			return false;
		}
		for (int i = 1; i < words.Length; i++)
		{
			string[] pair = words[i].Split('=');
			float value;
			if (pair.Length == 1) buttons.Add(words[i]);
			else if (pair.Length == 2 && pair[0].Length > 0 && float.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) axes[pair[0]] = value;
			else return false;
		}
		return true;
	}
}
