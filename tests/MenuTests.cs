/*
 * Exercises the pause menu's volume sliders and defaults, pausing and leaving a mission, the three
 * trailer scenes, Steam achievement sync, and the spin, streak and scroll motion scripts. Every
 * class derives from Play, so each test begins with cleared PlayerPrefs, a reset engine and a
 * seeded random source, and time moves only through Run. Scene changes are checked through
 * Engine.RequestedScene, and console output through Printed.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseMenuTests : Play
{
	/// <summary>
	/// Four distinct volumes are saved before the mission is built, so the sliders can be seen to
	/// load them rather than their defaults.
	/// </summary>
	Mission Started()
	{
		PlayerPrefs.SetFloat("MasterVolume", 0.7f);
		PlayerPrefs.SetFloat("MusicVolume", 0.2f);
		PlayerPrefs.SetFloat("SFXVolume", 0.3f);
		PlayerPrefs.SetFloat("DialogueVolume", 0.9f);
		Mission m = Mission.Build(3);
		Run(0.1f);
		return m;
	}

	static float[] Sliders(PauseManager p)
	{
		return new[] { p.myMasterSlider.value, p.myMusicSlider.value, p.mySFXSlider.value, p.myDiaSlider.value };
	}

	[Fact]
	public void SlidersLoadTheSavedVolumesAndRestoreTheDefaults()
	{
		Mission m = Started();
		Assert.Equal(new[] { 0.7f, 0.2f, 0.3f, 0.9f }, Sliders(m.PauseMenu));

		m.PauseMenu.DefaultRestore();

		Assert.Equal(new[] { 1f, 0.4f, 0.6f, 1f }, Sliders(m.PauseMenu));
		Assert.Equal(1f, PersistentAudioSettings.MixerVolume);
		// The pause menu's defaults set music to 0.4, the four effect buses to 0.6, dialogue to 1
		// and the mixer to 1.
		Assert.Equal(new float?[] { 0.4f, 0.6f, 0.6f, 0.6f, 0.6f, 1f }, System.Array.ConvertAll(new[] { "Music", "MenuFX", "SFX", "GunFX", "HitFX", "Dialogue" }, PersistentAudioSettings.GetBusVolume));
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("SFXVolume"));
		Assert.Equal(10, PlayerPrefs.GetInt("SoundData"));
	}

	[Fact]
	public void GameControlSoundDefaults()
	{
		Mission m = Started();

		m.Control.SoundSliderDefaults();

		// GameControl's defaults differ from the pause menu's: music 0.5 and SFX 1, against 0.4
		// and 0.6.
		Assert.Equal(new[] { 1f, 0.5f, 1f, 1f }, new[] { PlayerPrefs.GetFloat("MasterVolume"), PlayerPrefs.GetFloat("MusicVolume"), PlayerPrefs.GetFloat("SFXVolume"), PlayerPrefs.GetFloat("DialogueVolume") });
		Assert.Equal(0.5f, PersistentAudioSettings.GetBusVolume("Music"));
		Assert.Equal(1f, PersistentAudioSettings.GetBusVolume("HitFX"));
	}

	[Fact]
	public void PauseReturnToGameAndMainMenu()
	{
		Mission m = Started();
		Canvas canvas = m.PauseMenu.GetComponent<Canvas>();
		// Canvas and cursor are made visible first, so that ReturnToGame can be seen to hide them.
		canvas.enabled = true;
		Cursor.visible = true;
		m.PauseMenu.Pause();
		Assert.Equal(0f, Time.timeScale);

		m.PauseMenu.ReturnToGame();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(canvas.enabled);
		Assert.False(Cursor.visible);

		m.PauseMenu.Pause();
		// Leaving for the main menu while paused restores the time scale and asks for scene 2.
		m.PauseMenu.MainMenu();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("2", Engine.RequestedScene);
	}

	[Fact]
	public void ToggleYFlipsTheSavedSettingAndFullscreenToggles()
	{
		Mission m = Started();
		bool full = Screen.fullScreen;

		m.PauseMenu.ToggleY();
		Assert.Equal(1, PlayerPrefs.GetInt("MyInvertY"));
		m.PauseMenu.ToggleY();
		Assert.Equal(0, PlayerPrefs.GetInt("MyInvertY"));
		// The two toggles belong to different objects; each flips Screen.fullScreen, so it ends
		// where it began.
		m.PauseMenu.ToggleFullscreen();
		Assert.Equal(!full, Screen.fullScreen);
		m.Control.ToggleFullscreen();
		Assert.Equal(full, Screen.fullScreen);
	}
}

public class MovieTests : Play
{
	/// <summary>The example's movie scene, its durations all set to this.</summary>
	static Image Start(int number, float duration)
	{
		Movie movie = Movie.Build(number);
		// GetField with only a name finds public fields, and any field the controller lacks is
		// skipped, so the same helper serves all three trailers.
		foreach (string field in new[] { "Duration", "Duration2", "Duration3" })
		{
			System.Reflection.FieldInfo f = movie.Controller.GetType().GetField(field);
			if (f != null) f.SetValue(movie.Controller, duration);
		}
		return movie.Fade;
	}

	[Fact]
	public void TrailerFadesInThenOutAfterTheMovieAndAsksForTheMenu()
	{
		Image fade = Start(1, 0f);

		// With duration 0 the fade is off and clear at 2 s. By 89.6 s it is back and more than 30
		// percent opaque, and scene 3 is asked for before 90.1 s.
		Run(2f);
		Assert.False(fade.enabled);
		Assert.Equal(0f, fade.color.a);
		Assert.False(Cursor.visible);
		Run(87.6f);
		Assert.True(fade.enabled);
		Assert.True(fade.color.a > 0.3f);
		Assert.Null(Engine.RequestedScene);

		Run(0.5f);

		Assert.Equal("3", Engine.RequestedScene);
	}

	[Fact]
	public void SecondTrailerWaitsItsDuration()
	{
		Start(2, 5f);

		// With duration 5, nothing is asked for by 5.5 s, and scene 2 is asked for by 5.8 s.
		Run(5.5f);
		Assert.Null(Engine.RequestedScene);
		Run(0.3f);

		Assert.Equal("2", Engine.RequestedScene);
	}

	[Fact]
	public void ThirdTrailerPlaysItsSoundsBetweenTheDurations()
	{
		Start(3, 2f);

		// With the durations at 2, the explosion sound plays by 2.1 s and the voice by 4.1 s, and
		// scene 2 is asked for by 7.1 s.
		Run(2.1f);
		Assert.True(MasterAudio.IsSoundGroupPlaying("MovieExp"));
		Assert.False(MasterAudio.IsSoundGroupPlaying("MovieVoice"));
		Run(2f);
		Assert.True(MasterAudio.IsSoundGroupPlaying("MovieVoice"));
		Run(3f);

		Assert.Equal("2", Engine.RequestedScene);
	}

	[Fact]
	public void AnyKeySkipsOnce()
	{
		Start(2, 50f);
		Run(0.5f);

		Press("Jump");
		Run(0.1f);
		Assert.Equal("2", Engine.RequestedScene);
		// The request is cleared and time runs on, to show the skip does not ask again while the
		// 50 s duration is far from over.
		Engine.RequestedScene = null;
		Run(1f);

		Assert.Null(Engine.RequestedScene);
	}
}

public class SteamTests : Play
{
	static string Started()
	{
		return Printed(() =>
		{
			new GameObject("SteamManager", typeof(SteamManager), typeof(SteamStatsAndAchievements));
			Run(0.2f);
		});
	}

	[Fact]
	public void FlaggedAchievementsAreUnlockedOnceAndStored()
	{
		// ACH_01 to ACH_36 are registered because an unregistered name only draws a warning. A
		// flag of 2 unlocks just as 1 does.
		for (int i = 1; i <= 36; i++) SteamStandIn.RegisterAchievement("ACH_" + i.ToString("00"), "Name " + i, "");
		PlayerPrefs.SetInt("Ach05", 1);
		PlayerPrefs.SetInt("Ach12", 2);

		string log = Started() + Printed(() => Run(1f));

		bool got;
		Assert.True(SteamUserStats.GetAchievement("ACH_05", out got) && got);
		Assert.True(SteamUserStats.GetAchievement("ACH_12", out got) && got);
		Assert.True(SteamUserStats.GetAchievement("ACH_06", out got) && !got);
		Assert.Contains("Received stats and achievements from Steam", log);
		// Over 1.2 s of frames, stats are stored once and ACH_05 is announced once, not on every
		// frame.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "StoreStats - success"));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "Achievement 'ACH_05' unlocked!"));
		Assert.Contains("Achievement 'ACH_12' unlocked!", log);
	}

	[Fact]
	public void AnUnregisteredAchievementIsWarnedOf()
	{
		SteamStandIn.RegisterAchievement("ACH_01", "First", "");

		string log = Started();

		Assert.Contains("Warning: SteamUserStats.GetAchievement failed for Achievement ACH_02", log);
		// Only ACH_01 is registered, so the lookup of ACH_02 draws the warning.
		Assert.DoesNotContain("ACH_01\n", log);
	}

	[Fact]
	public void WithoutSteamNothingHappens()
	{
		SteamStandIn.RegisterAchievement("ACH_01", "First", "");
		PlayerPrefs.SetInt("Ach01", 1);

		string log = Printed(() =>
		{
			// Without a SteamManager object the achievement script prints nothing, and the flagged
			// ACH_01 stays locked.
			new GameObject("Achievements", typeof(SteamStatsAndAchievements));
			Run(1f);
		});

		bool got;
		SteamUserStats.GetAchievement("ACH_01", out got);
		Assert.False(got);
		Assert.Equal("", log);
	}
}

public class MotionTests : Play
{
	static Rigidbody Body<T>(out T script) where T : MonoBehaviour
	{
		GameObject go = new GameObject(typeof(T).Name, typeof(Rigidbody));
		script = go.AddComponent<T>();
		return go.GetComponent<Rigidbody>();
	}

	[Fact]
	public void RotatorsSpin()
	{
		Rotator r;
		Rigidbody fixedSpin = Body(out r);
		r.tumble = new Vector3(1f, 2f, 3f);
		RandomRotator rr;
		Rigidbody randomSpin = Body(out rr);
		rr.tumble = 5f;

		Run(0.5f);

		Assert.Equal(new Vector3(1f, 2f, 3f), fixedSpin.angularVelocity);
		// The random spin is above zero and at most its tumble of 5.
		Assert.InRange(randomSpin.angularVelocity.magnitude, 0.0001f, 5f);
		Assert.NotEqual(Quaternion.identity, fixedSpin.rotation);
	}

	[Fact]
	public void StreaksFallAtWholeSpeeds()
	{
		List<Vector3> seen = new List<Vector3>();
		// Forty streaks, one per short run, with the random source seeded in Play. Each x must be
		// -1, 0 or 1, each z a whole number from -9 to -6, and both ends must occur.
		for (int i = 0; i < 40; i++)
		{
			StreakMover s;
			Rigidbody body = Body(out s);
			Run(0.02f);
			seen.Add(body.velocity);
		}

		Assert.All(seen, v => Assert.Contains(v.x, new[] { -1f, 0f, 1f }));
		Assert.All(seen, v => Assert.Contains(v.z, new[] { -9f, -8f, -7f, -6f }));
		Assert.Contains(seen, v => v.z == -9f);
		Assert.Contains(seen, v => v.z == -6f);
	}

	[Fact]
	public void BackgroundScrollsOneHundredTenthPerSecond()
	{
		GameObject back = new GameObject("Background", typeof(MeshRenderer), typeof(ScrollBack));

		// 11 s at full speed plus 2 s at half speed make 12 scaled seconds. At 1/110 per second
		// the offset is -12/110, about -0.109, checked to 3 places.
		Run(11f);
		Time.timeScale = 0.5f;
		Run(2f);

		Assert.Equal(-12f / 110f, back.GetComponent<MeshRenderer>().material.mainTextureOffset.y, 3);
	}
}
