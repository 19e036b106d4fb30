using System;
using System.IO;
using DarkTonic.MasterAudio;
using Steamworks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test afresh and runs the frames as the example host does.</summary>
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		SteamStandIn.Reset();
		MasterAudio.StopEverything();
		UnityEngine.Random.InitState(7);
		Engine.Reset("Test");
		Cursor.visible = true;
	}

	protected static void Run(float seconds)
	{
		// The frame count is rounded, so a span shorter than half a frame runs none.
		for (int f = 0; f < Math.Round(seconds / Program.FrameTime); f++) Engine.Frame(Program.FrameTime);
	}

	protected static void Press(params string[] buttons) { Engine.SetInput(buttons, null); }

	protected static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	/// <summary>What the run printed.</summary>
	protected static string Printed(Action action)
	{
		TextWriter before = Console.Out;
		StringWriter captured = new StringWriter();
		Console.SetOut(captured);
		try { action(); }
		finally { Console.SetOut(before); }
		return captured.ToString();
	}
}
