/*
 * Checks how hazards take damage from each weapon, what a kill pays and leaves behind, and what a
 * hazard costs the ship, its shield, drones and orbs. Each test calls Start to build a mission and
 * let it settle. Debris, Emp and Spore return hazards with chosen hitpoints and zero velocity, so
 * they wait where Spawn puts them. Shots fired with Fire or dropped pickups then play out over
 * Run. Scores are read from the first HUD text, and kill counts from PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class HazardTests : Field
{
	/// <summary>
	/// The theory below pairs damage and damage + 1 hitpoints, so one shot of that damage kills
	/// exactly one of the two rocks.
	/// </summary>
	static GameObject Debris(int hitpoints)
	{
		GameObject rock = Mission.Asteroid(0);
		rock.GetComponent<DestroyByContactDebris>().hitpoints = hitpoints;
		rock.GetComponent<Rigidbody>().velocity = Vector3.zero;
		return rock;
	}

	/// <summary>
	/// Hitpoints 10 plus bonus 5 match the 15 that EmpDeathStripsTheShieldAndOneOrb adds to its
	/// expected score.
	/// </summary>
	static GameObject Emp()
	{
		GameObject mine = Mission.Emp(0);
		DestroyByContactEMP e = mine.GetComponent<DestroyByContactEMP>();
		e.hitpoints = 10;
		e.bonus = 5;
		mine.GetComponent<Rigidbody>().velocity = Vector3.zero;
		return mine;
	}

	/// <summary>
	/// Hitpoints 10 plus bonus 4 match the 14 points that SporeKillCountsAndSplits expects and the
	/// 14 / 2 in the smart bomb test.
	/// </summary>
	static GameObject Spore()
	{
		GameObject spore = Mission.Spore(0);
		SporeDestroyByContact s = spore.GetComponent<SporeDestroyByContact>();
		s.hitpoints = 10;
		s.bonus = 4;
		spore.GetComponent<Rigidbody>().velocity = Vector3.zero;
		return spore;
	}

	/// <summary>
	/// Shots start at z = 1, below hazards placed at z 5 to 6, and the half-second run lets them
	/// get there. Extra shots start from the same point.
	/// </summary>
	void Fire(string tag, float x, int shots = 1)
	{
		for (int i = 0; i < shots; i++) Spawn(Shot(tag), x, 1f);
		Run(0.5f);
	}

	[Theory]
	[InlineData("Bolt", 10)]
	[InlineData("SupBolt", 20)]
	[InlineData("Missile", 32)]
	[InlineData("SupMissile", 58)]
	[InlineData("Cannon", 5)]
	[InlineData("SupCannon", 15)]
	public void EachWeaponTakesItsDamage(string tag, int damage)
	{
		Start();
		Spawn(Debris(damage + 1), 3f, 6f);
		Spawn(Debris(damage), -3f, 6f);

		Fire(tag, 3f);
		Fire(tag, -3f);

		// For Bolt, damage 10, the rock with 11 hitpoints keeps 1 and stays while the one with 10
		// dies. That leaves one Enemy and a score of 20, and neither shot is left.
		Assert.Equal(1, Count("Enemy"));
		Assert.Equal("Score: " + (damage + 10), m.Hud[0].text);
		Assert.Equal(0, Count(tag));
	}

	[Fact]
	public void DebrisKillScoresCountsExplodesAndSpawnsItsParts()
	{
		Start();
		Spawn(Debris(20), 3f, 6f);

		// Two SupBolts of 20 against 20 hitpoints; the expected 30 fits the damage + 10 pattern of
		// the theory above.
		Fire("SupBolt", 3f, 2);

		Assert.Equal(0, Count("Enemy"));
		Assert.Equal("Score: 30", m.Hud[0].text);
		Assert.Equal(1, PlayerPrefs.GetInt("MyTargetCount"));
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Assert.Equal(2, System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Debris(Clone)").Length);
	}

	[Fact]
	public void MineKillCountsAMineAndBurstsIntoEightParts()
	{
		Start();
		Spawn(m.Control.pirates[0], 3f, 5f).GetComponent<Rigidbody>().velocity = Vector3.zero;

		Fire("SupMissile", 3f, 2);

		Assert.Equal(0, Count("Enemy"));
		Assert.Equal("Score: 50", m.Hud[0].text);
		Assert.Equal(1, PlayerPrefs.GetInt("MyMinesCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("MyTargetCount"));
		Assert.Equal(8, System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name.StartsWith("MinePart")).Length);
	}

	[Fact]
	public void SporeKillCountsAndSplits()
	{
		Start();
		Spawn(Spore(), 3f, 5f);

		Fire("Bolt", 3f, 2);

		Assert.Equal("Score: 14", m.Hud[0].text);
		Assert.Equal(1, PlayerPrefs.GetInt("MyVorCount"));
		Assert.Equal(3, System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Sporeling(Clone)").Length);
	}

	[Fact]
	public void EmpDeathStripsTheShieldAndOneOrb()
	{
		Start();
		Pickup("SheUp");
		Pickup("OrbUp");
		Pickup("OrbUp");
		Spawn(Emp(), 4f, 5f);

		Fire("Bolt", 4f, 2);

		// Three pickups at 50 each, plus the EMP's 10 hitpoints and 5 bonus, give 165.
		Assert.Equal("Score: " + (3 * 50 + 15), m.Hud[0].text);
		Assert.Equal(0, Count("Shield"));
		Assert.Equal(0, m.Control.GetIsShield());
		Assert.Equal(1, Count("Orb"));
		Assert.Equal(1, m.Control.GetNumOrbs());
		Assert.NotNull(GameObject.Find("EmpWave(Clone)"));
	}

	[Fact]
	public void EmpKilledByAnOrbTakesAnotherOrb()
	{
		Start();
		Pickup("OrbUp");
		Pickup("OrbUp");

		// The copy sits right on an orb, so the orb rather than a shot is what kills it.
		Object.Instantiate(Emp(), GameObject.FindWithTag("Orb").transform.position, Quaternion.identity);
		Run(0.1f);

		Assert.Equal(0, Count("Orb"));
		Assert.Equal(0, m.Control.GetNumOrbs());
	}

	[Fact]
	public void TouchingTheShipCostsALifeAndTheHazard()
	{
		Start();
		Spawn(Mission.Asteroid(0), 0f, 3f);

		Run(1f);

		Assert.Equal(1, m.Control.GetNumLives());
		Assert.Equal(0, Count("Enemy"));
		Assert.Equal("Score: 30", m.Hud[0].text);
	}

	[Fact]
	public void ShieldAndDronesAreSpentOnContact()
	{
		Start();
		Pickup("SheUp");
		Pickup("DroneUp");
		Spawn(Mission.Pirate(0), 0f, 4f);
		Run(1f);
		Assert.Equal(0, m.Control.GetIsShield());
		Assert.Equal(2, m.Control.GetNumLives());
		// Steering right takes the ship off x = 0, so the asteroid spawned there next meets the
		// left drone, as the asserts expect.
		Engine.SetInput(null, new System.Collections.Generic.Dictionary<string, float> { { "Horizontal", 1f } });
		Run(0.5f);

		Spawn(Mission.Asteroid(0), 0f, 4f);
		Run(1f);

		Assert.Equal(0, m.Control.GetIsLeftDrone());
		Assert.Equal(0, Count("LeftDrone"));
		Assert.Equal(2, m.Control.GetNumLives());
	}

	[Fact]
	public void SmartBombRemovesHazardsForHalfTheirValue()
	{
		Start();
		Spawn(Debris(30), 3f, 6f);
		Spawn(Spore(), -3f, 6f);
		Spawn(Debris(10), 0f, 6f);
		Run(0.1f);

		Spawn(Shot("Bolt"), 0f, 6f);
		m.Control.Boom();
		Engine.Frame(0.02f); // one frame with a fixed step: the bolt's kill and the bomb fall in it together
		Run(0.1f);

		Assert.Equal(0, Count("Enemy"));
		// Debris(30) is worth 40 and the spore 14, and the bomb halves both. Debris(10), killed by
		// the bolt in the same frame, pays its full 20: 20 + 7 + 20 = 47.
		Assert.Equal("Score: " + (40 / 2 + 14 / 2 + 20), m.Hud[0].text);
	}
}
