/*
 * Tests the player ship in play: movement within its bounds, fire patterns by weapon and level,
 * pickups and their limits, lives lost to enemy fire, the shield and hydrium. Field, shared with
 * HazardTests, builds a mission and keeps it in m. Its helpers place prefabs on the y = 0 plane,
 * drop a tagged power-up onto the ship, fetch the boss's bolt and make player shots. In the tests
 * shown on mission 3, the ship starts with two lives.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

/// <summary>A mission's first seconds, before the briefing ends and anything spawns.</summary>
public abstract class Field : Play
{
	protected Mission m;

	protected void Start(int mission = 3)
	{
		// Kept in m so that Pickup and EnemyBolt can reach the mission's control.
		m = Mission.Build(mission);
		Run(0.1f);
	}

	protected static GameObject Ship() { return GameObject.FindWithTag("Player1"); }

	protected static GameObject Spawn(GameObject prefab, float x, float z)
	{
		return Object.Instantiate(prefab, new Vector3(x, 0f, z), Quaternion.identity);
	}

	/// <summary>Sends the power-up with this tag down onto the ship.</summary>
	protected void Pickup(string tag)
	{
		// Finds the power prefab with the matching tag and drops it at the ship's x and z = 3,
		// then runs 0.6 s for it to arrive. A tag with no match leaves Array.Find returning null.
		Spawn(System.Array.Find(m.Control.power, p => p.tag == tag), Ship().transform.position.x, 3f);
		Run(0.6f);
	}

	protected GameObject EnemyBolt() { return m.Control.levelBoss.GetComponent<BossEvadeOne>().shot; }

	protected static GameObject Shot(string tag) { return Mission.Thing(tag, tag, 0.3f, new Vector3(0f, 0f, 20f), 2f); }
}

public class ShipTests : Field
{
	[Fact]
	public void InputMovesTheShipWithinItsBoundary()
	{
		Start();
		Engine.SetInput(null, new System.Collections.Generic.Dictionary<string, float> { { "Horizontal", 1f }, { "Vertical", 1f } });

		Run(2f);

		Vector3 p = Ship().transform.position;
		// Two seconds of full right and up input carry the ship to its limits, near x = 6 and z =
		// 8, and it stays on the plane.
		Assert.InRange(p.x, 6f, 6.21f);
		Assert.InRange(p.z, 8f, 8.21f);
		Assert.Equal(0f, p.y);
	}

	[Fact]
	public void InvertYTurnsVerticalInputAround()
	{
		PlayerPrefs.SetInt("MyInvertY", 1);
		Start();
		Engine.SetInput(null, new System.Collections.Generic.Dictionary<string, float> { { "Vertical", 1f } });

		Run(0.5f);

		Assert.True(Ship().transform.position.z < -4f);
	}

	[Theory]
	[InlineData(1, "StoryBlaster", 1, "Bolt", 1, "SupBolt", 0)]
	[InlineData(1, "StoryBlaster", 4, "Bolt", 2, "SupBolt", 0)]
	[InlineData(1, "StoryBlaster", 7, "Bolt", 3, "SupBolt", 0)]
	[InlineData(1, "StoryBlaster", 10, "Bolt", 2, "SupBolt", 2)]
	[InlineData(2, "StoryCannon", 1, "Cannon", 2, "SupCannon", 0)]
	[InlineData(2, "StoryCannon", 4, "Cannon", 3, "SupCannon", 0)]
	[InlineData(2, "StoryCannon", 7, "Cannon", 4, "SupCannon", 0)]
	[InlineData(2, "StoryCannon", 10, "Cannon", 4, "SupCannon", 1)]
	[InlineData(3, "StoryMissile", 1, "Missile", 1, "SupMissile", 0)]
	[InlineData(3, "StoryMissile", 4, "Missile", 2, "SupMissile", 0)]
	[InlineData(3, "StoryMissile", 7, "Missile", 3, "SupMissile", 0)]
	[InlineData(3, "StoryMissile", 10, "Missile", 2, "SupMissile", 2)]
	public void Fire1ShootsThePatternOfWeaponAndLevel(int group, string key, int level, string tag, int shots, string superTag, int supers)
	{
		// Group 1 is the blaster, 2 the cannon and 3 the missile, and levels 1, 4 and 7 add shots.
		// At level 10 super shots appear: the blaster and missile fire 2 of each, the cannon 4
		// shells and 1 super shell.
		PlayerPrefs.SetInt("StoryWepGroup", group);
		PlayerPrefs.SetInt(key, level);
		Start();

		Press("Fire1");
		Run(0.1f);

		Assert.Equal(shots, Count(tag));
		Assert.Equal(supers, Count(superTag));
	}

	[Fact]
	public void HoldingFireShootsOncePerFireRate()
	{
		Start();

		Press("Fire1");
		Run(1f);

		// One second of held fire yields 4 bolts, one per fire interval.
		Assert.Equal(4, Count("Bolt"));
	}

	[Fact]
	public void ReleasingFire2TogglesAutoFire()
	{
		Start();

		// Fire2 is pressed and then released, which turns auto fire on; auto fire then shoots 2
		// bolts in the next 0.5 s.
		Press("Fire2");
		Run(0.05f);
		Press();
		Run(0.5f);

		Assert.True(m.Control.GetAutoFire());
		Assert.Equal(2, Count("Bolt"));
	}

	[Fact]
	public void WeaponPickupsRaiseAndSwitchTheWeaponOnTheHud()
	{
		PlayerPrefs.SetInt("StoryWepGroup", 1);
		PlayerPrefs.SetInt("StoryBlaster", 4);
		Start();

		// From blaster level 4, WepUp switches to the cannon at fire rate 0.2 with bar 1. LasUp
		// goes back to the blaster with bar 5, one above its saved level. The three pickups score
		// 50 each, for 150.
		Pickup("WepUp");
		Assert.Equal("Cannon", m.Hud[1].text);
		Assert.Equal(0.2f, m.Control.GetFireRate());
		Assert.Equal("WeapBar1(Clone)", GameObject.FindWithTag("WepBar").name);

		Pickup("LasUp");
		Assert.Equal("Blaster", m.Hud[1].text);
		Assert.Equal("WeapBar5(Clone)", GameObject.FindWithTag("WepBar").name);
		Pickup("MisUp");
		Assert.Equal("Missile", m.Hud[1].text);
		Assert.Equal(3, m.Control.GetMyWeapon());
		Assert.Equal("Score: 150", m.Hud[0].text);
	}

	[Fact]
	public void ShieldDronesAndOrbsComeUpToTheirLimits()
	{
		Start();

		// Pickups past a limit are spent: two shields leave one, three drones fill left then
		// right, and four orbs stop at three. MySheCount still counts both shields.
		Pickup("SheUp");
		Pickup("SheUp");
		Pickup("DroneUp");
		Assert.Equal(1, Count("LeftDrone"));
		Assert.Equal(0, Count("RightDrone"));
		Pickup("DroneUp");
		Pickup("DroneUp");
		for (int i = 0; i < 4; i++) Pickup("OrbUp");

		Assert.Equal(1, Count("Shield"));
		Assert.Equal(1, m.Control.GetIsShield());
		Assert.Equal(1, Count("LeftDrone"));
		Assert.Equal(1, Count("RightDrone"));
		Assert.Equal(3, Count("Orb"));
		Assert.Equal(3, m.Control.GetNumOrbs());
		Assert.Equal(2, PlayerPrefs.GetInt("MySheCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ach15"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ach16"));
	}

	[Fact]
	public void BonusExperienceAndSmartBombPickups()
	{
		Start();

		Pickup("Bonus");
		Pickup("ExpUp");
		Pickup("SmartBomb");

		Assert.Equal("+10%", m.Hud[2].text);
		Assert.Equal(1 + 5, PlayerPrefs.GetInt("MyExp"));
		Assert.Equal(1, PlayerPrefs.GetInt("MySmartCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ach17"));
		m.Control.Boom();
		Assert.True(m.Control.GetSmartBomb());
	}

	[Fact]
	public void AnEnemyBoltCostsALifeThenEndsTheGame()
	{
		Start();
		// Three hits take the ship from two lives to game over. Each 3 s run lets the slow motion
		// of the last hit end, since bolts are absorbed during it.
		Assert.Equal(2, m.Control.GetNumLives());

		Spawn(EnemyBolt(), 0f, 3f);
		Run(0.4f);
		Assert.Equal(1, m.Control.GetNumLives());
		Assert.Equal(0, Count("EBolt"));
		Run(3f);
		Spawn(EnemyBolt(), 0f, 3f);
		Run(0.4f);
		Run(3f);
		Spawn(EnemyBolt(), 0f, 3f);
		Run(0.4f);

		Assert.True(m.Control.GetGameOver());
		Assert.Null(Ship());
		Assert.True(m.GameOverMenu.enabled);
	}

	[Fact]
	public void EnemyBoltsAreAbsorbedInSlowMotionAndDuringASmartBomb()
	{
		Start();
		// The first bolt lands while LoseLife's slow motion runs and is absorbed. After 3 s, the
		// smart bomb from Boom absorbs the next.
		m.Control.LoseLife();
		Spawn(EnemyBolt(), 0f, 1.8f);
		Run(0.4f);
		Assert.Equal(1, m.Control.GetNumLives());
		Run(3f);

		m.Control.Boom();
		Spawn(EnemyBolt(), 0f, 1.5f);
		Run(0.2f);

		Assert.Equal(1, m.Control.GetNumLives());
		Assert.Equal(0, Count("EBolt"));
	}
}

public class ShieldTests : Field
{
	[Fact]
	public void ShieldFollowsTheShipAndBlocksOneBolt()
	{
		Start();
		Pickup("SheUp");
		// Steering left and then stopping checks that the shield tracks the ship to 3 decimals. A
		// bolt aimed at the ship's x then breaks the shield and spares the lives.
		Engine.SetInput(null, new System.Collections.Generic.Dictionary<string, float> { { "Horizontal", -1f } });
		Run(0.3f);
		Engine.SetInput(null, null);
		Run(0.1f);
		GameObject shield = GameObject.FindWithTag("Shield");
		Assert.Equal(Ship().transform.position.x, shield.transform.position.x, 3);

		Spawn(EnemyBolt(), Ship().transform.position.x, 3f);
		Run(0.4f);

		Assert.Null(GameObject.FindWithTag("Shield"));
		Assert.Equal(0, m.Control.GetIsShield());
		Assert.Equal(2, m.Control.GetNumLives());
		Assert.Equal(0, Count("EBolt"));
	}

	[Fact]
	public void ABeamDestroysTheShieldAndGoesOn()
	{
		Start();
		Pickup("SheUp");
		// Unlike a bolt, this beam tagged EBeam2 survives breaking the shield and still costs a
		// life.
		GameObject beam = Mission.Thing("Beam", "EBeam2", 0.3f, new Vector3(0f, 0f, -10f), 0f);

		Spawn(beam, 0f, 3f);
		Run(0.3f);

		Assert.Equal(0, Count("Shield"));
		Assert.Equal(0, m.Control.GetIsShield());
		Assert.Equal(1, Count("EBeam2"));
		Assert.Equal(1, m.Control.GetNumLives());
	}
}

public class PickupTests : Field
{
	[Fact]
	public void HydriumScoresFillsTheBarAndIsGone()
	{
		Start();

		// Hydrium dropped at x = 0 reaches the ship within 0.6 s, scores 100 and fills the bar by
		// one.
		Spawn(m.Control.hydrium[0], 0f, 3f);
		Run(0.6f);

		Assert.Equal("Score: 100", m.Hud[0].text);
		Assert.Equal("HydBar1(Clone)", GameObject.FindWithTag("HyBar").name);
		Assert.Equal(1, PlayerPrefs.GetInt("MyEnergyCount"));
		Assert.Equal(0, Count("PowerUp"));
	}

	[Fact]
	public void OtherTagsPassThroughHydrium()
	{
		Start();

		Spawn(m.Control.hydrium[0], 3f, 5f);
		// A bolt passing up through hydrium leaves it in place and scores nothing.
		Spawn(Shot("Bolt"), 3f, 3f);
		Run(0.3f);

		Assert.Equal(1, Count("PowerUp"));
		Assert.Equal("Score: 0", m.Hud[0].text);
	}

	[Fact]
	public void WeaponPickupOnlyScores()
	{
		Start();

		// ExpUp scores 50 and leaves the hydrium bar at 0.
		Pickup("ExpUp");

		Assert.Equal("Score: 50", m.Hud[0].text);
		Assert.Equal("HydBar0(Clone)", GameObject.FindWithTag("HyBar").name);
		Assert.Equal(0, Count("ExpUp"));
	}
}
