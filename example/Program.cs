using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Steamworks;
using UnityEngine;

/// <summary>A scene the host builds and plays: a mission or a movie.</summary>
public abstract class Stage
{
	/// <summary>The scene's name; when the scripts ask for it again, it is built anew.</summary>
	public string Name;

	/// <summary>What the screen shows, by label, in a fixed order; a null value shows nothing.</summary>
	public abstract IEnumerable<(string label, string value)> Shown();
}

/// <summary>
/// Plays mission N (3 to 12 or 21), or movie M (1 to 3), at 60 frames per second of game time.
/// Each input line is "SECONDS [BUTTON ...] [AXIS=VALUE ...] [SCRIPT.METHOD ...]", held for that
/// long; a SCRIPT.METHOD word clicks a button once at its start. What the screen shows as it
/// changes, the log, the sounds and the scene asked for are printed.
/// </summary>
public static class Program
{
	public const float FrameTime = 1f / 60f;

	public static int Main(string[] args)
	{
		int index;
		bool movie = args.Length == 2 && args[0] == "movie";
		if (args.Length != (movie ? 2 : 1) || !int.TryParse(args[args.Length - 1], out index) || !(movie ? index >= 1 && index <= 3 : (index >= 3 && index <= 12) || index == 21))
		{
			Console.Error.WriteLine("usage: example N | example movie M   (N is a mission, 3 to 12 or 21; M a movie, 1 to 3; input lines on standard input)");
			return 2;
		}
		for (int i = 1; i <= 36; i++) SteamStandIn.RegisterAchievement("ACH_" + i.ToString("00"), "Achievement " + i, "");

		Stage stage = movie ? (Stage)Movie.Build(index) : Mission.Build(index);
		Dictionary<string, string> shown = new Dictionary<string, string>();
		string line;
		int number = 0;
		while ((line = Console.ReadLine()) != null)
		{
			number++;
			float seconds;
			List<string> buttons;
			Dictionary<string, float> axes;
			List<Action> clicks;
			if (!Parse(line, out seconds, out buttons, out axes, out clicks))
			{
				Console.WriteLine("Input line " + number + " skipped: " + line);
				continue;
			}
			foreach (Action click in clicks) click();
			Engine.SetInput(buttons, axes);
			for (int f = 0; f < Math.Round(seconds / FrameTime); f++)
			{
				Engine.Frame(FrameTime);
				Show(stage, shown);
				string scene = Engine.RequestedScene;
				if (scene == null) continue;
				if (scene != stage.Name)
				{
					Console.WriteLine("Scene asked for: " + scene);
					return 0;
				}
				Console.WriteLine("Scene asked for: " + scene + " (the same mission, built again)");
				stage = Mission.Build(index);
				shown.Clear();
				Engine.SetInput(buttons, axes);
			}
		}
		Console.WriteLine("End of input");
		return 0;
	}

	static void Show(Stage stage, Dictionary<string, string> shown)
	{
		foreach ((string label, string value) in stage.Shown())
		{
			string last;
			if (value == null || (shown.TryGetValue(label, out last) && last == value)) continue;
			shown[label] = value;
			Console.WriteLine(label + ": " + value);
		}
	}

	/// <summary>
	/// Reads "SECONDS [BUTTON ...] [AXIS=VALUE ...] [SCRIPT.METHOD ...]"; false for a line it
	/// cannot read.
	/// </summary>
	public static bool Parse(string line, out float seconds, out List<string> buttons, out Dictionary<string, float> axes, out List<Action> clicks)
	{
		buttons = new List<string>();
		axes = new Dictionary<string, float>();
		clicks = new List<Action>();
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
			Action click;
			if (pair.Length == 1 && words[i].Contains('.'))
			{
				if ((click = Click(words[i])) == null) return false;
				clicks.Add(click);
			}
			else if (pair.Length == 1) buttons.Add(words[i]);
			else if (pair.Length == 2 && pair[0].Length > 0 && float.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) axes[pair[0]] = value;
			else return false;
		}
		return true;
	}

	/// <summary>
	/// A button's click as the engine makes it: the script's public method with no arguments,
	/// called on the live scene object that holds the script; null where there is none.
	/// </summary>
	static Action Click(string word)
	{
		string[] names = word.Split('.');
		Type script = names.Length == 2 ? typeof(GameControl).Assembly.GetType(names[0]) : null;
		if (script == null || !typeof(MonoBehaviour).IsAssignableFrom(script)) return null;
		MethodInfo method = script.GetMethod(names[1], BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
		UnityEngine.Object target = UnityEngine.Object.FindObjectOfType(script);
		if (method == null || method.ContainsGenericParameters || target == null) return null;
		return () =>
		{
			try { method.Invoke(target, null); }
			catch (TargetInvocationException e) { Console.WriteLine("Exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
		};
	}
}
