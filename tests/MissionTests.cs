/*
 * Covers how a mission starts from saved progress and how waves, score and bonus, counters and
 * achievements, lives, pausing and the console host behave. Tests set PlayerPrefs first, build a
 * mission by number with Mission.Build and run 0.1 s so it finishes starting. They then call
 * methods on m.Control or press inputs and check HUD texts, PlayerPrefs, playing sound groups and
 * the requested scene. The asserts read HUD index 0 as score, 1 as weapon, 2 as bonus and 3 as
 * wave. Mission 9 reads the arcade settings, and mission 21 is the final battle.
 */
using DarkTonic.MasterAudio;
using Steamworks;
using UnityEngine;
using Xunit;

public class MissionStartTests : Play
{
	[Fact]
	public void StoryMissionCarriesOverLivesScoreWeaponAndShip()
	{
		// StoryLife and BonusLife raise the lives so that icons Life1 to Life4 show and Life5 does
		// not. StoryWepGroup 2 selects the cannon, and MyPaint 2 selects the Manta2 ship.
		PlayerPrefs.SetInt("StoryLife", 1);
		PlayerPrefs.SetInt("BonusLife", 1);
		PlayerPrefs.SetInt("MyCurrentScore", 1200);
		PlayerPrefs.SetInt("StoryScoreBonus", 20);
		PlayerPrefs.SetInt("StoryWepGroup", 2);
		PlayerPrefs.SetInt("StoryCannon", 3);
		PlayerPrefs.SetInt("MyPaint", 2);
		Mission m = Mission.Build(4);

		Run(0.1f);

		Assert.Equal(new[] { 1, 1, 1, 1, 0 }, new[] { Count("Life1"), Count("Life2"), Count("Life3"), Count("Life4"), Count("Life5") });
		// Mission 4 opens on wave 11, and the saved bonus of 20 shows as +20%.
		Assert.Equal(new[] { "Score: 1200", "Cannon", "+20%", "Wave 11" }, System.Array.ConvertAll(m.Hud, t => t.text));
		Assert.Equal("Manta2(Clone)", GameObject.FindWithTag("Player1").name);
		Assert.True(MasterAudio.IsSoundGroupPlaying("GameLoop2"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LivesAreCappedAtFiveWithTheMaxPowerAchievement()
	{
		// Three arcade lives plus three upgrades are held to five, and reaching five sets Ach25.
		PlayerPrefs.SetInt("ArcadeLife", 3);
		PlayerPrefs.SetInt("UpLife", 3);
		Mission m = Mission.Build(9);

		Run(0.1f);

		Assert.Equal(5, m.Control.GetNumLives());
		Assert.Equal(1, Count("Life5"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ach25"));
	}

	[Fact]
	public void ArcadeMissionShipFiresTheSavedArcadeWeapon()
	{
		// The story weapon settings are set too, to show that mission 9 ignores them: cannon level
		// 5 fires three shells and no bolts.
		PlayerPrefs.SetInt("ArcadeWepGroup", 2);
		PlayerPrefs.SetInt("ArcadeCannon", 5);
		PlayerPrefs.SetInt("StoryWepGroup", 1);
		PlayerPrefs.SetInt("StoryBlaster", 1);
		Mission m = Mission.Build(9);
		Run(0.1f);

		Press("Fire1");
		Run(0.1f);

		Assert.Equal("Cannon", m.Hud[1].text);
		Assert.Equal(3, Count("Cannon"));
		Assert.Equal(0, Count("Bolt"));
	}

	[Fact]
	public void FinalBattleShipFiresMissilesAtLevelFour()
	{
		Mission.Build(21);
		Run(0.1f);

		Press("Fire1");
		Run(0.1f);

		// Two missiles, the same count as a saved missile level 4 gives in ShipTests.
		Assert.Equal(2, Count("Missile"));
	}
}

public class WaveTests : Play
{
	[Fact]
	public void BriefingThenAWaveSpawnsHazardsAndPickups()
	{
		Mission m = Mission.Build(4);
		// At 3.6 s the briefing movie is up and the control reports it. By 15.6 s it is gone, and
		// hazards and pickups have spawned.
		Run(3.6f);
		Assert.Equal(1, Count("Movie"));
		Assert.True(m.Control.GetMovie());

		Run(12f);

		Assert.Equal(0, Count("Movie"));
		Assert.False(m.Control.GetMovie());
		Assert.True(Count("Enemy") > 0);
		Assert.True(Count("PowerUp") > 0);
		Assert.True(GameObject.FindGameObjectsWithTag("Enemy").Length > 0);
	}

	[Theory]
	[InlineData(3, "Wave 2")]
	[InlineData(4, "Wave 12")]
	public void TenHydriumEndTheWaveAndTheHudShowsTheNext(int mission, string next)
	{
		Mission m = Mission.Build(mission);
		Run(0.1f);
		// Ten hydrium fill the bar to HydBar10. Forty seconds later the HUD shows the next wave:
		// mission 3 goes from wave 1 to 2, mission 4 from 11 to 12. MyWaveCount shows one wave
		// counted.
		for (int i = 0; i < 10; i++)
		{
			m.Control.GotHydrium();
			Run(0.02f);
		}
		Assert.Equal("HydBar10(Clone)", GameObject.FindWithTag("HyBar").name);

		Run(40f);

		Assert.Equal(next, m.Hud[3].text);
		Assert.Equal(1, PlayerPrefs.GetInt("MyWaveCount"));
	}

	[Fact]
	public void FinalBattleSwapsItsLoopForTheBossMusicAfterWaveNine()
	{
		Mission m = Mission.Build(21);
		// waveCounter is set before the first frame, so the ten hydrium end wave 9, after which
		// the boss loop replaces GameLoop3.
		m.Control.waveCounter = 9;
		Run(0.1f);
		Object.Destroy(GameObject.FindWithTag("Player1"));
		for (int i = 0; i < 10; i++) m.Control.GotHydrium();

		Run(40f);

		Assert.False(MasterAudio.IsSoundGroupPlaying("GameLoop3"));
		Assert.True(MasterAudio.IsSoundGroupPlaying("BossLoop"));
	}

	[Fact]
	public void BossDeathOnWaveTenSavesTheScoreAndAsksForTheResults()
	{
		Mission m = Mission.Build(3);
		m.Control.waveCounter = 10;
		Run(0.1f);
		Object.Destroy(GameObject.FindWithTag("Player1"));
		// After 15 s of wave 10 exactly one Enemy is present, before BigBoss is called.
		Run(15f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
		m.Control.AddScore(700);

		// BigBoss ends mission 3 with a request for scene 14 after 30 s. The saved current score
		// holds the 700 added plus whatever the wave paid, hence the >= check, and the HUD shows
		// the saved value.
		m.Control.BigBoss();
		Run(30f);

		Assert.Equal("14", Engine.RequestedScene);
		Assert.True(PlayerPrefs.GetInt("MyCurrentScore") >= 700);
		Assert.Equal("Score: " + PlayerPrefs.GetInt("MyCurrentScore"), m.Hud[0].text);
		Assert.Equal(1, PlayerPrefs.GetInt("Ach31"));
		Assert.True(MasterAudio.IsSoundGroupPlaying("VictoryLoop"));
	}

	[Fact]
	public void FinalBattleEndKeepsTheBestScore()
	{
		PlayerPrefs.SetInt("MyBestHighScore", 500);
		Mission m = Mission.Build(21);
		m.Control.waveCounter = 10;
		Run(0.1f);
		Object.Destroy(GameObject.FindWithTag("Player1"));
		Run(15f);
		m.Control.AddScore(900);

		// The final battle asks for scene 24 instead, and raises the saved best from 500 to at
		// least 900.
		m.Control.BigBoss();
		Run(30f);

		Assert.Equal("24", Engine.RequestedScene);
		Assert.True(PlayerPrefs.GetInt("MyBestHighScore") >= 900);
		Assert.Equal("Score: " + PlayerPrefs.GetInt("MyBestHighScore"), m.Hud[0].text);
	}
}

public class ScoreTests : Play
{
	Mission Started()
	{
		Mission m = Mission.Build(3);
		Run(0.1f);
		return m;
	}

	[Fact]
	public void ScoreIsMultipliedByTheBonus()
	{
		Mission m = Started();
		m.Control.AddScore(100);
		Assert.Equal("Score: 100", m.Hud[0].text);

		// A 50 percent bonus makes each score worth 1.5 times: 100 + 150 = 250.
		m.Control.AddBonus(50, 0.5f);
		m.Control.AddScore(100);

		Assert.Equal("Score: 250", m.Hud[0].text);
		Assert.Equal("+50%", m.Hud[2].text);
	}

	[Fact]
	public void BonusIsCappedAtThreeAndThreeHundredPercent()
	{
		Mission m = Started();

		// Two bonuses of 250 would make 500 percent. Held at 300 percent the multiplier is 4, so
		// 100 scores 400, and reaching the cap sets Ach19.
		m.Control.AddBonus(250, 2.5f);
		m.Control.AddBonus(250, 2.5f);
		m.Control.AddScore(100);

		Assert.Equal("+300%", m.Hud[2].text);
		Assert.Equal("Score: 400", m.Hud[0].text);
		Assert.Equal(1, PlayerPrefs.GetInt("Ach19"));
	}

	[Fact]
	public void CounterThresholdSetsItsAchievementOnceWithExperiencePanelAndSounds()
	{
		Mission m = Started();
		PlayerPrefs.SetInt("MyTargetCount", 498);

		// 498 + 1 = 499 falls short. The second call reaches 500 and sets Ach04 with 5 experience,
		// and the third, at 501, adds none, so MyExp stays 5.
		m.Control.TargetCounter();
		Assert.Equal(0, PlayerPrefs.GetInt("Ach04"));
		m.Control.TargetCounter();
		m.Control.TargetCounter();
		Run(0.1f);

		Assert.Equal(1, PlayerPrefs.GetInt("Ach04"));
		Assert.Equal(5, PlayerPrefs.GetInt("MyExp"));
		Assert.Equal(5, PlayerPrefs.GetInt("MyExpCount"));
		Assert.NotNull(GameObject.Find("Achievement4(Clone)"));
		Assert.True(MasterAudio.IsSoundGroupPlaying("GoalVoice"));
		Assert.True(MasterAudio.IsSoundGroupPlaying("GoalChime"));
	}

	[Fact]
	public void EachCounterReachesItsOwnAchievement()
	{
		Mission m = Started();
		// Each counter is placed so that a single call sets its achievement; Ach18 is expected to
		// stay unset.
		PlayerPrefs.SetInt("MyRockCount", 999);
		PlayerPrefs.SetInt("MyMinesCount", 999);
		PlayerPrefs.SetInt("MyVorCount", 999);
		PlayerPrefs.SetInt("MyEShipsCount", 999);
		PlayerPrefs.SetInt("MySheCount", 24);
		PlayerPrefs.SetInt("MySmartCount", 11);
		PlayerPrefs.SetInt("MyEnergyCount", 99);

		m.Control.RockCounter();
		m.Control.MinesCounter();
		m.Control.VorCounter();
		m.Control.EShipsCounter();
		m.Control.SheCounter();
		m.Control.Friends();
		m.Control.GotHydrium();

		foreach (string ach in new[] { "Ach21", "Ach22", "Ach23", "Ach24", "Ach13", "Ach14", "Ach16", "Ach01" })
		{
			Assert.Equal(1, PlayerPrefs.GetInt(ach));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("Ach18"));
	}

	[Fact]
	public void HundredExperienceLevelsGiveTheAllStarAchievement()
	{
		Mission m = Started();
		PlayerPrefs.SetInt("MyExpCount", 95);

		// 95 + 5 reaches 100 levels for Ach27, and MyExp, cleared by Play, becomes 5.
		m.Control.ExpCounter(5);

		Assert.Equal(1, PlayerPrefs.GetInt("Ach27"));
		Assert.Equal(100, PlayerPrefs.GetInt("MyExpCount"));
		Assert.Equal(5, PlayerPrefs.GetInt("MyExp"));
	}
}

public class LivesTests : Play
{
	[Fact]
	public void LosingALifeRemovesItsIconAndSlowsTimeForAWhile()
	{
		PlayerPrefs.SetInt("StoryLife", 1);
		Mission m = Mission.Build(3);
		Run(0.1f);

		// StoryLife gives three lives here, so LoseLife leaves two and removes the Life3 icon.
		// Time runs at 0.3 and is back to 1 after the 3 s run.
		m.Control.LoseLife();
		Run(0.1f);

		Assert.Equal(2, m.Control.GetNumLives());
		Assert.Equal(0, Count("Life3"));
		Assert.Equal(1, Count("Life2"));
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(m.Control.GetSlowTime());
		Run(3f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(m.Control.GetSlowTime());
	}

	[Fact]
	public void GameOverShowsTheMenuAndSavesANewBestScore()
	{
		PlayerPrefs.SetInt("MyBestHighScore", 300);
		Mission m = Mission.Build(3);
		Run(0.1f);
		m.Control.AddScore(500);

		// 500 beats the saved 300, so it is stored and written to the high score text.
		m.Control.MyGameOver();

		Assert.True(m.GameOverMenu.enabled);
		Assert.True(Cursor.visible);
		Assert.True(m.Control.GetGameOver());
		Assert.Equal(500, PlayerPrefs.GetInt("MyBestHighScore"));
		Assert.Equal("500", m.HighScore.text);
	}

	[Fact]
	public void GameOverLeavesAHigherBestScoreAlone()
	{
		PlayerPrefs.SetInt("MyBestHighScore", 900);
		Mission m = Mission.Build(3);
		Run(0.1f);
		m.Control.AddScore(500);

		m.Control.MyGameOver();

		Assert.Equal(900, PlayerPrefs.GetInt("MyBestHighScore"));
		// With a higher best of 900 the text is left unset.
		Assert.Null(m.HighScore.text);
	}
}

public class PauseTests : Play
{
	/// <summary>
	/// Holds the button for 0.05 s, then clears all input with an empty Press and runs on, so the
	/// button is both pressed and released.
	/// </summary>
	static void Tap(string button)
	{
		Press(button);
		Run(0.05f);
		Press();
		Run(0.05f);
	}

	[Fact]
	public void PauseButtonTogglesTimeMenuAndCursor()
	{
		Mission m = Mission.Build(3);
		Run(0.1f);

		Tap("PauseGame");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(m.PauseMenu.GetComponent<Canvas>().enabled);
		Assert.True(Cursor.visible);
		Assert.True(m.Control.GetPaused());

		Tap("Cancel");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(m.PauseMenu.GetComponent<Canvas>().enabled);
		Assert.False(Cursor.visible);
	}

	[Fact]
	public void PauseIsIgnoredDuringSlowMotionAndAfterGameOver()
	{
		Mission m = Mission.Build(3);
		Run(0.1f);
		// LoseLife starts slow motion, during which the pause button is ignored. The 3 s run ends
		// it before game over is tried.
		m.Control.LoseLife();

		Tap("PauseGame");
		Assert.False(m.Control.GetPaused());

		Run(3f);
		m.Control.MyGameOver();
		Tap("PauseGame");
		Assert.False(m.Control.GetPaused());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void OpeningTheSteamOverlayPausesARunningGame()
	{
		Mission m = Mission.Build(3);
		Run(0.1f);

		SteamStandIn.RaiseOverlay(true);
		Run(0.1f);

		Assert.True(m.Control.GetPaused());
		Assert.Equal(0f, Time.timeScale);
		m.Control.ReturnToGame();
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void MainMenuUnfreezesAndRetryClearsTheScore()
	{
		PlayerPrefs.SetInt("MyCurrentScore", 800);
		Mission m = Mission.Build(3);
		Run(0.1f);
		Tap("PauseGame");

		// From a paused game, ReturnMainMenu restores time and asks for scene 2. RetryThisLevel
		// clears the carried score of 800 and asks for mission 3's own scene.
		m.Control.ReturnMainMenu();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("2", Engine.RequestedScene);

		m.Control.RetryThisLevel();
		Assert.Equal(0, PlayerPrefs.GetInt("MyCurrentScore"));
		Assert.Equal(Mission.SceneName(3), Engine.RequestedScene);
	}
}

public class HostTests : Play
{
	[Fact]
	public void ExamplePlaysAMissionFromInputLines()
	{
		System.IO.TextReader before = System.Console.In;
		System.Console.SetIn(new System.IO.StringReader("1\nsoon Fire1\n0.5 Fire1 Horizontal=-1\n0.1 GameControl.Pause\n0.1 GameControl.Nothing\n0.1 GameControl.RetryThisLevel\n1\n"));
		int code = 0;
		string printed;
		// Console input is restored in finally, so a failing Main leaves no test text behind for
		// later reads.
		try { printed = Printed(() => code = Program.Main(new[] { "10" })); }
		finally { System.Console.SetIn(before); }

		Assert.Equal(0, code);
		Assert.Contains("Sound: GameLoop3", printed);
		Assert.Contains("HUD Wave: Wave 21", printed);
		Assert.Contains("Input line 2 skipped: soon Fire1", printed);
		Assert.Contains("Menu PauseMenu: shown", printed);
		Assert.Contains("Input line 5 skipped: 0.1 GameControl.Nothing", printed);
		Assert.Contains("Scene asked for: Mission10 (the same mission, built again)", printed);
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(printed, "Received stats and achievements from Steam").Count);
		Assert.EndsWith("End of input" + System.Environment.NewLine, printed);
		Assert.Equal(2, Program.Main(new[] { "13" }));
	}
}
