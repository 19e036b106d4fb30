using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

public class MissionStartTests : Play
{
	[Fact]
	public void StoryMissionCarriesOverLivesScoreWeaponAndShip()
	{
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
		Assert.Equal(new[] { "Score: 1200", "Cannon", "+20%", "Wave 11" }, System.Array.ConvertAll(m.Hud, t => t.text));
		Assert.Equal("Manta2(Clone)", GameObject.FindWithTag("Player1").name);
		Assert.True(MasterAudio.IsSoundGroupPlaying("GameLoop2"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LivesAreCappedAtFive()
	{
		PlayerPrefs.SetInt("ArcadeLife", 3);
		PlayerPrefs.SetInt("UpLife", 3);
		Mission.Build(9);

		Run(0.1f);

		Assert.Equal(5, Lives());
		Assert.Equal(1, PlayerPrefs.GetInt("Ach25"));
	}

	static int Lives() { return GameObject.FindWithTag("GameController").GetComponent<GameControl>().GetNumLives(); }
}
