/*
 * Tests the boss scripts frame by frame: most cases call Arena to clear the ship, spawn a boss
 * prefab, advance game time with Run, and assert on positions, velocities and the counts of tagged
 * or named objects in the scene. Boss<T> builds a bare prefab for a script by reflection, and Hit
 * stacks tagged shots on a boss to deal damage. The Carrier and Leviathan cases share one hit
 * point pool, set and read through m.Control. Until runs frames until a boss has handed over to
 * its next phase, whose position and inherited points are then checked.
 */
using System.Reflection;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

public class BossTests : Field
{
	/// <summary>A boss prefab of this script: its shot spawns as children, a blank prefab in each GameObject field.</summary>
	static GameObject Boss<T>(Vector3 velocity) where T : MonoBehaviour
	{
		GameObject boss = Mission.Thing(typeof(T).Name, "Enemy", 2f, velocity, 0f);
		T script = boss.AddComponent<T>();
		// spawn counts the Transform fields met so far, so the spots sit one unit apart along x
		// from -3: with three such fields they land at x = -3, -2 and -1, each at z = -1 under the
		// boss.
		int spawn = 0;
		// GetFields lists public fields only, so a private field keeps whatever the script gives
		// it; Transform fields become spots on the boss and GameObject fields become blank prefabs
		// tagged by Tag.
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (f.FieldType == typeof(Transform)) f.SetValue(script, Mission.Spot(boss, f.Name, new Vector3(-3f + spawn++, 0f, -1f)));
			else if (f.FieldType == typeof(GameObject)) f.SetValue(script, Mission.Thing(f.Name, Tag(f.Name), 0.3f, Vector3.zero, 0f));
		}
		// The tuning fields are set by name; the volley and muzzle tests below first run 0.6 s, a
		// little past the 0.5 s startWait given here.
		Mission.Set(script, "boundary", Mission.Field(-8f, 8f, -20f, 30f));
		Mission.Set(script, "dodge", 5f);
		Mission.Set(script, "smoothing", 7.5f);
		Mission.Set(script, "startWait", new Vector2(0.5f, 0.5f));
		Mission.Set(script, "maneuverTime", new Vector2(1f, 1f));
		Mission.Set(script, "maneuverWait", new Vector2(1f, 1f));
		Mission.Set(script, "fireRate", 1f);
		Mission.Set(script, "delay", 0.5f);
		return boss;
	}

	static string Tag(string field)
	{
		// Gives each shot and muzzle field its own tag so that Count can tell the four beams and
		// four muzzles apart; any other field, such as blowGuns or phaseTwo, stays Untagged and is
		// counted by name through Named.
		switch (field)
		{
			case "shot": return "EBeam1";
			case "shotleft": return "EBeam2";
			case "shotright": return "EBeam3";
			case "shotdown": return "EBeam4";
			case "muzz1": return "Muzz1";
			case "muzz2": return "Muzz2";
			case "muzz3": return "Muzz3";
			case "muzz4": return "Muzz4";
			default: return "Untagged";
		}
	}

	/// <summary>The mission's first seconds with the ship gone, so that no boss shot costs a life.</summary>
	void Arena()
	{
		Start();
		// Destroy only queues the ship, so it is gone after the first frame that Run plays.
		Object.Destroy(Ship());
	}

	/// <summary>
	/// Searches only Untagged scene objects, which is where the blank prefabs that Tag leaves
	/// Untagged appear, under clone names such as phaseTwo(Clone).
	/// </summary>
	static int Named(string name) { return System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == name).Length; }

	/// <summary>The phase that this boss prefab hands over to.</summary>
	static GameObject Back(GameObject boss)
	{
		// GetComponent returns the first MonoBehaviour on the object, so the boss script has to
		// come first; a script with no public phaseTwo field makes GetField return null and the
		// GetValue call throw.
		MonoBehaviour script = boss.GetComponent<MonoBehaviour>();
		return (GameObject)script.GetType().GetField("phaseTwo").GetValue(script);
	}

	/// <summary>Runs frames until an object of this name is in the scene, and returns it.</summary>
	static GameObject Until(string name)
	{
		// At most 6000 frames of 1/60 s, that is 100 s of game time; if the name never shows up,
		// the loop ends and null is returned.
		for (int f = 0; f < 6000 && GameObject.Find(name) == null; f++) Run(1f / 60f);
		return GameObject.Find(name);
	}

	/// <summary>Puts count shots of this tag onto the boss at once, gone 0.2 s later.</summary>
	static void Hit(GameObject boss, string tag, int count)
	{
		GameObject shot = Mission.Thing(tag, tag, 0.3f, Vector3.zero, 0.2f);
		// Every copy is placed on the boss's own x and z, so all of them reach it in the same
		// step, and the 0.05 s run lets the hits land before the caller asserts.
		for (int i = 0; i < count; i++) Spawn(shot, boss.transform.position.x, boss.transform.position.z);
		Run(0.05f);
	}

	[Fact]
	public void BossOneEntersDownTheCentreWeavesFiresAndReleasesDrones()
	{
		Arena();
		GameObject boss = Spawn(m.Control.levelBoss, 3f, 19f);
		Run(0.1f);
		Assert.Equal(0f, boss.transform.position.x);
		Assert.Equal(14f, boss.transform.position.z, 1);

		Run(2.5f);
		Assert.Equal(-1f, boss.GetComponent<Rigidbody>().velocity.z);
		Assert.True(Count("EBolt") >= 3);
		Run(2f);
		Assert.Equal(2, System.Array.FindAll(GameObject.FindGameObjectsWithTag("Enemy"), g => g.name == "Asteroid0(Clone)").Length);

		float minX = 0f, maxX = 0f;
		for (int i = 0; i < 600; i++)
		{
			Run(1f / 60f);
			// Clamp against a far fixed bound keeps a running minimum and maximum: minX = Clamp(x,
			// -100, minX) equals min(x, minX) while x stays above -100, so x = -2 then x = 1
			// leaves minX at -2.
			minX = Mathf.Clamp(boss.transform.position.x, -100f, minX);
			maxX = Mathf.Clamp(boss.transform.position.x, maxX, 100f);
		}
		Assert.True(maxX - minX > 0.5f);
		Assert.InRange(minX, -6.2f, 6.2f);
		Assert.InRange(maxX, -6.2f, 6.2f);
		Assert.True(MasterAudio.IsSoundGroupPlaying("DroneBoss1"));
	}

	[Fact]
	public void BossTwoTakes3500ThenBlowsItsGunsAndSpawnsPhaseTwoOncePerGame()
	{
		Arena();
		GameObject boss = Spawn(Boss<BossEvadeTwo>(Vector3.zero), 0f, 10f);
		Run(0.1f);

		// At the damages listed in SharedHitPointsTakeTheWeaponDamage, 60 SupMissiles at 58 make
		// 3480, just under 3500, and the single SupBolt at 20 brings the total to exactly 3500.
		Hit(boss, "SupMissile", 60);
		Assert.NotNull(GameObject.Find("BossEvadeTwo(Clone)"));
		Hit(boss, "SupBolt", 1);
		Assert.Null(GameObject.Find("BossEvadeTwo(Clone)"));
		Assert.Equal(2, Named("blowGuns(Clone)"));
		Assert.Equal(1, Named("phaseTwo(Clone)"));
		Assert.True(m.Control.GetPhaseTwo());

		GameObject again = Spawn(Boss<BossEvadeTwo>(Vector3.zero), 0f, 10f);
		Run(0.1f);
		// 61 SupMissiles make 3538 at those damages, yet phaseTwo(Clone) is expected to stay at
		// one.
		Hit(again, "SupMissile", 61);
		Assert.Equal(1, Named("phaseTwo(Clone)"));
	}

	[Fact]
	public void BossTwoFiresFourOrSixShotsAVolley()
	{
		Arena();
		Spawn(Boss<BossEvadeTwo>(Vector3.zero), 0f, 10f);

		Run(0.6f);

		int shots = Count("EBeam1") + Count("EBeam2") + Count("EBeam3");
		Assert.True(shots == 4 || shots == 6);
	}

	[Fact]
	public void BossThreeHandsItsHitPointsToThePhaseItSpawnsPastTheLeftEdge()
	{
		Arena();
		m.Control.SetLeviHP(1000);
		GameObject boss = Spawn(Mission.Carrier(), -29f, 10f);
		Run(0.05f);
		// Five Bolts at 10 each take 50 from the 1000, and the 950 left has to carry over to the
		// CarrierBack phase.
		Hit(boss, "Bolt", 5);

		GameObject phase = Until("CarrierBack(Clone)");

		Assert.Equal(950, m.Control.GetLeviHP());
		Assert.Equal(-16f, phase.transform.position.x, 1);
		Assert.Equal(19f, phase.transform.position.z);
		Assert.Null(GameObject.Find("Carrier(Clone)"));
	}

	[Fact]
	public void BossThreePhaseHandsOverPastTheRightEdge()
	{
		Arena();
		m.Control.SetLeviHP(700);
		GameObject boss = Spawn(Back(Mission.Carrier()), 29f, 10f);
		Run(0.05f);
		// One Missile at 32 takes 700 down to 668.
		Hit(boss, "Missile", 1);

		GameObject phase = Until("Carrier(Clone)");

		Assert.Equal(668, m.Control.GetLeviHP());
		Assert.Equal(16f, phase.transform.position.x, 1);
	}

	[Theory]
	[InlineData("Bolt", 10)]
	[InlineData("SupBolt", 20)]
	[InlineData("Missile", 32)]
	[InlineData("SupMissile", 58)]
	[InlineData("Cannon", 5)]
	[InlineData("SupCannon", 15)]
	public void SharedHitPointsTakeTheWeaponDamage(string tag, int damage)
	{
		Arena();
		// Starting at damage + 1 leaves 1 point after the first hit, so the boss has to survive it
		// and fall to the second: for Bolt, 11 goes to 1 and then to -9.
		m.Control.SetLeviHP(damage + 1);
		GameObject boss = Spawn(Mission.Carrier(), 0f, 10f);
		Run(0.05f);

		Hit(boss, tag, 1);
		Assert.NotNull(GameObject.Find("Carrier(Clone)"));
		Hit(boss, tag, 1);

		Assert.Null(GameObject.Find("Carrier(Clone)"));
	}

	[Theory]
	[InlineData(false, false, 20000, "MyEShipsCount")]
	[InlineData(false, true, 20000, "MyEShipsCount")]
	[InlineData(true, false, 25000, "MyVorCount")]
	[InlineData(true, true, 25000, "MyVorCount")]
	public void KillingALeviathanPhaseScoresAndEndsTheBoss(bool leviathan, bool back, int score, string counter)
	{
		Arena();
		m.Control.SetLeviHP(30);
		GameObject prefab = leviathan ? Mission.Leviathan() : Mission.Carrier();
		GameObject boss = Spawn(back ? Back(prefab) : prefab, 0f, 10f);
		Run(0.05f);

		// One Missile at 32 already exceeds the 30 points, so the second one in the same step
		// checks that the kill is scored, counted and blown up only once.
		Hit(boss, "Missile", 2);

		Assert.Equal("Score: " + score, m.Hud[0].text);
		Assert.Equal(1, PlayerPrefs.GetInt(counter));
		Assert.Equal(1, PlayerPrefs.GetInt("MyTargetCount"));
		Assert.Equal(1, Named("BlowShip(Clone)"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
	}

	[Theory]
	[InlineData(5, "Carrier(Clone)", 14000)]
	[InlineData(6, "Leviathan(Clone)", 10000)]
	public void KillingTheMissionsLeviathanOnWaveTenEndsTheMission(int mission, string boss, int hitpoints)
	{
		m = Mission.Build(mission);
		// This test builds the mission itself instead of calling Arena, and wave 10 is set before
		// the first frame so that the mission spawns its own boss for Until to find.
		m.Control.waveCounter = 10;
		Run(0.1f);
		Object.Destroy(Ship());
		GameObject spawned = Until(boss);
		Run(0.05f);

		// hitpoints / 58 + 1 SupMissiles go just past the total: 14000 / 58 is 241 in integer
		// division, and 242 × 58 = 14036; for 10000 it is 173 × 58 = 10034.
		Hit(spawned, "SupMissile", hitpoints / 58 + 1);
		Run(30f);

		Assert.Null(GameObject.Find(boss));
		Assert.Equal("14", Engine.RequestedScene);
		Assert.Equal(1, PlayerPrefs.GetInt(mission == 5 ? "Ach33" : "Ach34"));
	}

	[Fact]
	public void BossFourEntersThenDriftsAndHandsOverBelowTheLine()
	{
		Arena();
		m.Control.SetLeviHP(500);
		GameObject prefab = Mission.Leviathan();
		// The speed is set on the prefab, so the boss receives it only through the clone that
		// Spawn makes.
		prefab.GetComponent<BossEvadeFour>().currentSpeed = -6f;
		GameObject boss = Spawn(prefab, 0f, 10f);
		Run(5f);
		Assert.Equal(0f, boss.transform.position.x);
		Assert.Equal(-1f, boss.GetComponent<Rigidbody>().velocity.z);

		GameObject phase = Until("LeviathanBack(Clone)");

		Assert.Null(GameObject.Find("Leviathan(Clone)"));
		Assert.Equal(-11f, phase.transform.position.z, 1);
		Assert.Equal(500, m.Control.GetLeviHP());
	}

	[Fact]
	public void BossFourPhaseEntersUpwardAndHandsOverAboveTheLine()
	{
		Arena();
		m.Control.SetLeviHP(500);
		GameObject boss = Spawn(Back(Mission.Leviathan()), 0f, 20f);
		Run(4f);
		Assert.Equal(1f, boss.GetComponent<Rigidbody>().velocity.z);

		GameObject phase = Until("Leviathan(Clone)");

		Assert.Null(GameObject.Find("LeviathanBack(Clone)"));
		Assert.Equal(23f, phase.transform.position.z, 1);
	}

	[Fact]
	public void BossFourFiresASpreadOrABarrage()
	{
		Arena();
		m.Control.SetLeviHP(500);
		Spawn(Mission.Leviathan(), 0f, 10f);

		Run(2.1f);

		Assert.Contains(Count("EBolt"), new[] { 3, 12 });
	}

	[Fact]
	public void BossFiveCyclesMuzzlesBeamsOnTheBossAndClearing()
	{
		Arena();
		GameObject boss = Spawn(Boss<BossEvadeFive>(Vector3.zero), 0f, 10f);

		Run(0.6f);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Count("Muzz1"), Count("Muzz2"), Count("Muzz3") });
		// Boss<T> puts its spots under the boss, and the muzzles, like the beams below, are
		// expected to end up as children of the boss transform.
		Assert.Same(boss.transform, GameObject.FindWithTag("Muzz1").transform.parent);
		Run(1f);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Count("Muzz1"), Count("Muzz2"), Count("Muzz3") });
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Count("EBeam1"), Count("EBeam2"), Count("EBeam3") });
		Assert.Same(boss.transform, GameObject.FindWithTag("EBeam2").transform.parent);
		Run(1f);

		Assert.Equal(new[] { 0, 0, 0 }, new[] { Count("EBeam1"), Count("EBeam2"), Count("EBeam3") });
	}

	[Fact]
	public void BossSixCyclesFourMuzzlesAndFourBeams()
	{
		Arena();
		GameObject boss = Spawn(Boss<BossEvadeSix>(Vector3.zero), 0f, 10f);

		Run(0.6f);
		Assert.Equal(1, Count("Muzz4"));
		Run(1f);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Count("EBeam1"), Count("EBeam2"), Count("EBeam3"), Count("EBeam4") });
		Run(1f);

		Assert.Equal(0, Count("EBeam4"));
		Assert.Equal(0, Count("Muzz4"));
	}

	[Fact]
	public void SmugEntersDownTheCentreAndFiresThreeOrSix()
	{
		Arena();
		GameObject boss = Spawn(m.Control.miniBoss, 2f, 19f);

		Run(2.6f);

		Assert.Equal(0f, boss.transform.position.x);
		Assert.Contains(Count("EBolt"), new[] { 3, 6 });
	}
}
