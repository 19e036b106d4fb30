/*
 * Builds one mission's scene from code. Build empties the engine's scene, then makes the Steam
 * manager, the HUD and high-score canvases, three menu canvases (one carrying a pause manager with
 * four volume sliders), the background and a GameControl whose fields it fills with prefab
 * objects. The static helpers stack: Thing gives a tagged object a Rigidbody and, when asked, a
 * collider and an Expire lifetime; Effect and Piece build on it, and Spot adds child points. The
 * hazard, boss and ship builders then configure the scripts they add, by field name through
 * reflection where several scripts share a field. The instance keeps the built texts, menus and
 * controller so that Shown, which the host calls after each frame, can report them; Shown needs
 * Build to have run first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a mission's objects as its scene would hold them: the game controller with every prefab
/// it spawns, the HUD and menu canvases, the pause menu, Steam and the background. Art is left
/// blank.
/// </summary>
public class Mission : Stage
{
	/// <summary>
	/// Tags for the power-up prefabs, taken in turn by index modulo 9: the 15 power-ups give LasUp
	/// through OrbUp twice (indices 0 to 5 and 9 to 14) and Bonus, ExpUp and SmartBomb once each.
	/// </summary>
	public static readonly string[] PickupTags = { "LasUp", "WepUp", "MisUp", "SheUp", "DroneUp", "OrbUp", "Bonus", "ExpUp", "SmartBomb" };

	public GameControl Control;
	public Text[] Hud;
	public Text HighScore;
	public PauseManager PauseMenu;
	public Canvas GameOverMenu;
	public Canvas HighScoreMenu;
	public GameObject Background;

	/// <summary>
	/// The ship's field, for example, is Field(-6, 6, -4, 8): 12 units wide and 12 deep.
	/// </summary>
	public static Boundary Field(float xMin, float xMax, float zMin, float zMax)
	{
		return new Boundary { xMin = xMin, xMax = xMax, zMin = zMin, zMax = zMax };
	}

	/// <summary>A prefab with a tag, a collider of this radius (none at 0), a velocity and a lifetime (none at 0).</summary>
	public static GameObject Thing(string name, string tag, float radius, Vector3 velocity, float life)
	{
		// A Rigidbody is added even at zero velocity, while a collider is added only when radius
		// is above 0 and an Expire only when life is above 0. The engine moves each Rigidbody by
		// its velocity every fixed step, and two colliders touch once their centres are no farther
		// apart than the sum of their radii.
		GameObject go = Engine.Prefab(name);
		go.tag = tag;
		if (radius > 0f) go.AddComponent<Collider>().radius = radius;
		go.AddComponent<Rigidbody>().velocity = velocity;
		if (life > 0f) go.AddComponent<Expire>().seconds = life;
		return go;
	}

	public static GameObject Effect(string name)
	{
		// No collider and no motion, and it is removed one second after it starts.
		return Thing(name, "Untagged", 0f, Vector3.zero, 1f);
	}

	/// <summary>An empty child at this offset, such as a shot spawn.</summary>
	public static Transform Spot(GameObject parent, string name, Vector3 offset)
	{
		GameObject go = Engine.Prefab(name);
		// The parent is set without keeping world position, and the world position is then set
		// from the parent's position plus the offset, so the parent's rotation does not turn the
		// offset.
		go.transform.SetParent(parent.transform, false);
		go.transform.position = parent.transform.position + offset;
		return go.transform;
	}

	/// <summary>
	/// Down(4) gives (0, 0, -4), a motion toward lower z, where the ship's field lies.
	/// </summary>
	static Vector3 Down(float speed) { return new Vector3(0f, 0f, -speed); }

	/// <summary>A piece that a destroyed hazard spawns; StreakMover sends it off.</summary>
	static GameObject Piece(string name)
	{
		// Lasts one second and has no collider, so it never triggers contacts.
		GameObject piece = Thing(name, "Untagged", 0f, Vector3.zero, 1f);
		piece.AddComponent<StreakMover>();
		return piece;
	}

	/// <summary>Sets a script's public field by name, where several scripts declare it alike.</summary>
	public static void Set(object script, string field, object value) { script.GetType().GetField(field).SetValue(script, value); }

	static RectTransform Panel(string name, string tag)
	{
		// typeof(RectTransform) is passed so that the object's transform is a RectTransform, which
		// the cast below relies on.
		GameObject go = Engine.Prefab(name, typeof(RectTransform));
		go.tag = tag;
		return (RectTransform)go.transform;
	}

	static RectTransform[] Panels(string name, string tag, int count)
	{
		RectTransform[] panels = new RectTransform[count];
		// The index is appended to the name: Panels("HydBar", "HyBar", 11) makes HydBar0 to
		// HydBar10, all tagged HyBar.
		for (int i = 0; i < count; i++) panels[i] = Panel(name + i, tag);
		return panels;
	}

	static Text Label(GameObject canvas, string name)
	{
		// Made with new GameObject rather than Engine.Prefab, unlike the prefabs, and parented to
		// the canvas without keeping world position.
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(canvas.transform, false);
		return go.AddComponent<Text>();
	}

	static Canvas Menu(string name)
	{
		return new GameObject(name, typeof(RectTransform), typeof(Canvas)).GetComponent<Canvas>();
	}

	public static GameObject Ship(string name)
	{
		// Radius 0.8 with no velocity and no lifetime, so only PlayerController moves it and
		// nothing removes it on a timer.
		GameObject ship = Thing(name, "Player1", 0.8f, Vector3.zero, 0f);
		PlayerController pc = ship.AddComponent<PlayerController>();
		pc.speed = 10f;
		pc.tilt = 4f;
		pc.boundary = Field(-6f, 6f, -4f, 8f);
		Vector3 up = new Vector3(0f, 0f, 20f);
		// Straight shots fly at 20 units per second on z and side shots drift 5 per second on x. A
		// bolt leaving z = 1.2 passes z = 30 after about 1.44 s, so Expire's bounds remove it
		// before its 2-second lifetime runs out.
		pc.shot = Thing("Bolt", "Bolt", 0.3f, up, 2f);
		pc.superShot = Thing("SupBolt", "SupBolt", 0.3f, up, 2f);
		pc.leftShot = Thing("LeftBolt", "Bolt", 0.3f, new Vector3(-5f, 0f, 20f), 2f);
		pc.rightShot = Thing("RightBolt", "Bolt", 0.3f, new Vector3(5f, 0f, 20f), 2f);
		pc.cannon = Thing("Cannon", "Cannon", 0.3f, up, 2f);
		pc.superCannon = Thing("SupCannon", "SupCannon", 0.3f, up, 2f);
		pc.leftCannon = Thing("LeftCannon", "Cannon", 0.3f, new Vector3(-5f, 0f, 20f), 2f);
		pc.rightCannon = Thing("RightCannon", "Cannon", 0.3f, new Vector3(5f, 0f, 20f), 2f);
		pc.missile = Thing("Missile", "Missile", 0.3f, up, 2f);
		pc.superMissile = Thing("SupMissile", "SupMissile", 0.3f, up, 2f);
		pc.leftMissile = Thing("LeftMissile", "Missile", 0.3f, new Vector3(-5f, 0f, 20f), 2f);
		pc.rightMissile = Thing("RightMissile", "Missile", 0.3f, new Vector3(5f, 0f, 20f), 2f);
		GameObject shield = Thing("Shield", "Shield", 1.2f, Vector3.zero, 0f);
		ShieldController sc = shield.AddComponent<ShieldController>();
		// The shield takes the ship's speed, tilt and boundary, so both scripts work within the
		// same limits.
		sc.speed = pc.speed;
		sc.tilt = pc.tilt;
		sc.boundary = pc.boundary;
		sc.blowShield = Effect("BlowShield");
		pc.MyShield = shield;
		pc.MyLeftDrone = Thing("LeftDrone", "LeftDrone", 0.5f, Vector3.zero, 0f);
		pc.MyRightDrone = Thing("RightDrone", "RightDrone", 0.5f, Vector3.zero, 0f);
		pc.MyOrb = Thing("Orb", "Orb", 0.5f, Vector3.zero, 0f);
		pc.MyExplosion = Effect("PlayerExplosion");
		pc.LifeExplosion = Effect("LifeExplosion");
		// Five spawn points: one ahead at z 1.2, two at x ±0.6 and two further out at x ±1 and
		// further back.
		pc.shotSpawn = Spot(ship, "ShotSpawn", new Vector3(0f, 0f, 1.2f));
		pc.shotSpawn2 = Spot(ship, "ShotSpawn2", new Vector3(-0.6f, 0f, 1f));
		pc.shotSpawn3 = Spot(ship, "ShotSpawn3", new Vector3(0.6f, 0f, 1f));
		pc.shotSpawn4 = Spot(ship, "ShotSpawn4", new Vector3(-1f, 0f, 0.5f));
		pc.shotSpawn5 = Spot(ship, "ShotSpawn5", new Vector3(1f, 0f, 0.5f));
		return ship;
	}

	/// <summary>Fills the contact fields that the four hazard scripts share.</summary>
	public static void Hazard(object script)
	{
		// Each field gets an Effect named after the field itself. Every script passed here must
		// declare all seven as public fields that can hold a GameObject, because Set looks each
		// one up by name.
		foreach (string field in new[] { "explosion", "playerExplosion", "hit", "blowShield", "blowDrone", "blowMiss", "blowLife" })
		{
			Set(script, field, Effect(field));
		}
	}

	public static GameObject Asteroid(int i)
	{
		// Hit points rise with the index: Asteroid(0) has 20 and Asteroid(29) has 49.
		GameObject rock = Thing("Asteroid" + i, "Enemy", 0.7f, Down(4f), 30f);
		rock.AddComponent<RandomRotator>().tumble = 2f;
		DestroyByContactDebris d = rock.AddComponent<DestroyByContactDebris>();
		Hazard(d);
		d.hitpoints = 20 + i;
		d.bonus = 10;
		d.SpawnNum = 1;
		// This script's SpawnThis takes an array, while the spore's takes a single object.
		d.SpawnThis = new[] { Piece("Debris") };
		return rock;
	}

	public static GameObject Spore(int i)
	{
		GameObject spore = Thing("Spore" + i, "Enemy", 0.8f, Down(3f), 30f);
		spore.AddComponent<RandomRotator>().tumble = 2f;
		SporeDestroyByContact s = spore.AddComponent<SporeDestroyByContact>();
		Hazard(s);
		s.hitpoints = 20 + i;
		s.bonus = 8;
		s.SpawnNum = 2;
		// SporeDestroyByContact holds one piece, with SpawnNum 2 as its count.
		s.SpawnThis = Piece("Sporeling");
		return spore;
	}

	public static GameObject Pirate(int i)
	{
		GameObject pirate = Thing("Pirate" + i, "Enemy", 0.8f, Down(3f), 30f);
		DestroyByContactMine m = pirate.AddComponent<DestroyByContactMine>();
		Hazard(m);
		// Pirate(0) has 30 hit points and Pirate(7) has 65. The EMP mines at indices 2 and 5 get
		// 40 and 55 by the same formula.
		m.hitpoints = 30 + 5 * i;
		m.bonus = 20;
		m.SpawnThis = new GameObject[8];
		// Eight one-second parts, each drifting down at 2 units per second.
		for (int p = 0; p < 8; p++) m.SpawnThis[p] = Thing("MinePart" + p, "Untagged", 0f, Down(2f), 1f);
		return pirate;
	}

	public static GameObject Emp(int i)
	{
		GameObject mine = Thing("Emp" + i, "Enemy", 0.8f, Down(3f), 30f);
		DestroyByContactEMP e = mine.AddComponent<DestroyByContactEMP>();
		Hazard(e);
		e.hitpoints = 30 + 5 * i;
		e.bonus = 25;
		e.myWave = Thing("EmpWave", "Untagged", 0f, Vector3.zero, 1f);
		return mine;
	}

	/// <summary>
	/// One phase of a boss whose hit points GameControl keeps: its bolts, its shot spawns in a row
	/// below it, its explosion, and the weaving values that the four such scripts share.
	/// </summary>
	static GameObject Phase<T>(string name, Vector3 velocity) where T : MonoBehaviour
	{
		// Radius 2.5 and no lifetime: a boss phase stays until its script removes it.
		GameObject boss = Thing(name, "Enemy", 2.5f, velocity, 0f);
		T script = boss.AddComponent<T>();
		// Every public Transform field of T becomes a shot spawn, so a script with one more such
		// field gets one more spawn without changes here.
		FieldInfo[] spawns = Array.FindAll(typeof(T).GetFields(), f => f.FieldType == typeof(Transform));
		// Spawns are spaced one unit apart and centred under the boss, 2 units toward lower z, in
		// the order GetFields returns them: three fields give x = -1, 0 and 1, and four give -1.5,
		// -0.5, 0.5 and 1.5.
		for (int i = 0; i < spawns.Length; i++) spawns[i].SetValue(script, Spot(boss, spawns[i].Name, new Vector3(i - (spawns.Length - 1) / 2f, 0f, -2f)));
		// From here each name must be a public field of T with a type that takes the value, or Set
		// fails.
		Set(script, "shot", Thing("EBolt", "EBolt", 0.3f, Down(8f), 3f));
		Set(script, "shotleft", Thing("EBoltLeft", "EBolt", 0.3f, new Vector3(-3f, 0f, -8f), 3f));
		Set(script, "shotright", Thing("EBoltRight", "EBolt", 0.3f, new Vector3(3f, 0f, -8f), 3f));
		Set(script, "blowShip", Effect("BlowShip"));
		Set(script, "boundary", Field(-6f, 6f, -20f, 30f));
		Set(script, "dodge", 4f);
		Set(script, "smoothing", 7.5f);
		Set(script, "startWait", new Vector2(0.5f, 1f));
		Set(script, "maneuverTime", new Vector2(1f, 2f));
		Set(script, "maneuverWait", new Vector2(1f, 2f));
		Set(script, "fireRate", 1.5f);
		Set(script, "delay", 2f);
		return boss;
	}

	/// <summary>
	/// The level boss of missions 5 and 10: BossEvadeThree crosses the field to the left and hands
	/// over to BossEvadeThreePhase, which crosses back and hands over to it again.
	/// </summary>
	public static GameObject Carrier()
	{
		GameObject left = Phase<BossEvadeThree>("Carrier", new Vector3(-2f, 0f, 0f));
		GameObject right = Phase<BossEvadeThreePhase>("CarrierBack", new Vector3(2f, 0f, 0f));
		// The two phases refer to each other, and only the left one is returned, so GameControl
		// starts with the phase that moves toward lower x.
		left.GetComponent<BossEvadeThree>().phaseTwo = right;
		right.GetComponent<BossEvadeThreePhase>().phaseTwo = left;
		return left;
	}

	/// <summary>
	/// The level boss of missions 6 and 11: BossEvadeFour drifts down the field and hands over to
	/// BossEvadeFourPhase, which rises back and hands over to it again.
	/// </summary>
	public static GameObject Leviathan()
	{
		GameObject down = Phase<BossEvadeFour>("Leviathan", Vector3.zero);
		GameObject up = Phase<BossEvadeFourPhase>("LeviathanBack", Vector3.zero);
		BossEvadeFour d = down.GetComponent<BossEvadeFour>();
		// Both phases are still in the Rigidbody; their scripts carry the motion in currentSpeed,
		// -2 going down and 2 going back up.
		d.currentSpeed = -2f;
		d.phaseTwo = up;
		BossEvadeFourPhase u = up.GetComponent<BossEvadeFourPhase>();
		u.currentSpeed = 2f;
		u.phaseTwo = down;
		return down;
	}

	public static GameObject Boss()
	{
		GameObject boss = Thing("DroneBoss", "Enemy", 2f, Vector3.zero, 0f);
		BossEvadeOne b = boss.AddComponent<BossEvadeOne>();
		// A narrow band at the far end of the field, z 8 to 14, across the full width.
		b.boundary = Field(-6f, 6f, 8f, 14f);
		b.dodge = 5f;
		b.smoothing = 7.5f;
		b.startWait = new Vector2(0.5f, 1f);
		b.maneuverTime = new Vector2(1f, 2f);
		b.maneuverWait = new Vector2(1f, 2f);
		b.shot = Thing("EBolt", "EBolt", 0.3f, Down(10f), 3f);
		b.fireRate = 1.5f;
		b.delay = 2f;
		b.droneRate = 6f;
		b.droneDelay = 4f;
		// The drones it releases are a separate Asteroid(0) prefab with 20 hit points, not one of
		// GameControl's asteroids.
		b.myDrone = Asteroid(0);
		// Six spawns one unit apart from x -2.5 to 2.5; the two drone spawns sit at x ±3 on the
		// boss's own line.
		b.shotSpawn = Spot(boss, "ShotSpawn", new Vector3(-2.5f, 0f, -1f));
		b.shotSpawn2 = Spot(boss, "ShotSpawn2", new Vector3(-1.5f, 0f, -1f));
		b.shotSpawn3 = Spot(boss, "ShotSpawn3", new Vector3(-0.5f, 0f, -1f));
		b.shotSpawn4 = Spot(boss, "ShotSpawn4", new Vector3(0.5f, 0f, -1f));
		b.shotSpawn5 = Spot(boss, "ShotSpawn5", new Vector3(1.5f, 0f, -1f));
		b.shotSpawn6 = Spot(boss, "ShotSpawn6", new Vector3(2.5f, 0f, -1f));
		b.droneSpawn = Spot(boss, "DroneSpawn", new Vector3(-3f, 0f, 0f));
		b.droneSpawn2 = Spot(boss, "DroneSpawn2", new Vector3(3f, 0f, 0f));
		return boss;
	}

	public static GameObject MiniBoss()
	{
		GameObject boss = Thing("MiniBoss", "Enemy", 1.5f, Vector3.zero, 0f);
		BossEvadeSmug b = boss.AddComponent<BossEvadeSmug>();
		b.boundary = Field(-6f, 6f, 8f, 14f);
		b.dodge = 4f;
		b.smoothing = 7.5f;
		b.startWait = new Vector2(0.5f, 1f);
		b.maneuverTime = new Vector2(1f, 2f);
		b.maneuverWait = new Vector2(1f, 2f);
		b.shot = Thing("EBolt", "EBolt", 0.3f, Down(10f), 3f);
		b.shotleft = Thing("EBoltLeft", "EBolt", 0.3f, new Vector3(-3f, 0f, -10f), 3f);
		b.shotright = Thing("EBoltRight", "EBolt", 0.3f, new Vector3(3f, 0f, -10f), 3f);
		b.fireRate = 2f;
		b.delay = 2f;
		// Three spawns one unit apart under the mini-boss.
		b.shotSpawn1 = Spot(boss, "ShotSpawn1", new Vector3(-1f, 0f, -1f));
		b.shotSpawn2 = Spot(boss, "ShotSpawn2", new Vector3(0f, 0f, -1f));
		b.shotSpawn3 = Spot(boss, "ShotSpawn3", new Vector3(1f, 0f, -1f));
		return boss;
	}

	/// <summary>Empties the scene and builds mission index (3 to 12 or 21); the first frame starts it.</summary>
	public static Mission Build(int index)
	{
		// The same SceneName value names both the engine's scene and the Mission, so the host can
		// tell a request to reload this mission from a request for another scene.
		Engine.Reset(SceneName(index));
		Mission m = new Mission();
		m.Name = SceneName(index);

		// Steam's scripts sit on their own object, created before the game controller.
		new GameObject("SteamManager", typeof(SteamManager), typeof(SteamStatsAndAchievements));

		GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
		// The HUD order here, Score, Weapon, Bonus then Wave, is the order in which Shown reports
		// them.
		m.Hud = new[] { Label(canvas, "Score"), Label(canvas, "Weapon"), Label(canvas, "Bonus"), Label(canvas, "Wave") };
		GameObject high = new GameObject("HighCanvas", typeof(RectTransform), typeof(Canvas));
		m.HighScore = Label(high, "BestScore");

		m.GameOverMenu = Menu("GameOverMenu");
		m.HighScoreMenu = Menu("HighScoreMenu");
		Canvas pause = Menu("PauseMenu");
		m.PauseMenu = pause.gameObject.AddComponent<PauseManager>();
		Slider[] sliders = new Slider[4];
		string[] volumes = { "MasterVolume", "MusicVolume", "SFXVolume", "DialogueVolume" };
		for (int i = 0; i < 4; i++)
		{
			// The sliders are children of the pause canvas, so Shown's GetComponentsInChildren
			// finds them. Their array order maps to master, music, SFX and dialogue.
			GameObject s = new GameObject(volumes[i], typeof(RectTransform));
			s.transform.SetParent(pause.transform, false);
			sliders[i] = s.AddComponent<Slider>();
		}
		m.PauseMenu.myMasterSlider = sliders[0];
		m.PauseMenu.myMusicSlider = sliders[1];
		m.PauseMenu.mySFXSlider = sliders[2];
		m.PauseMenu.myDiaSlider = sliders[3];

		m.Background = new GameObject("Background", typeof(MeshRenderer), typeof(ScrollBack));

		GameObject control = new GameObject("GameController");
		// The tag is set before the controller script is added.
		control.tag = "GameController";
		GameControl gc = control.AddComponent<GameControl>();
		m.Control = gc;
		gc.MyScreenIndex = index;
		gc.spawnValues = new Vector3(6f, 0f, 16f);
		gc.asteroidCount = 2;
		gc.spawnWait = 0.75f;
		gc.startWait = 1f;
		gc.waveWait = 2f;
		gc.GameOverMenu = m.GameOverMenu;
		gc.PauseMenu = pause;
		gc.HighScoreMenu = m.HighScoreMenu;

		gc.asteroids = new GameObject[30];
		// Every third slot (i % 3 == 2, so 2, 5, …, 29) holds a Spore, which gives 10 spores and
		// 20 asteroids.
		for (int i = 0; i < gc.asteroids.Length; i++) gc.asteroids[i] = i % 3 == 2 ? Spore(i) : Asteroid(i);
		gc.pirates = new GameObject[8];
		// Slots 2 and 5 are EMP mines; the other six are pirates.
		for (int i = 0; i < gc.pirates.Length; i++) gc.pirates[i] = i % 3 == 2 ? Emp(i) : Pirate(i);
		GameObject hydrium = Thing("Hydrium", "PowerUp", 0.6f, Down(3f), 30f);
		PickupOnContact h = hydrium.AddComponent<PickupOnContact>();
		h.Score = 100;
		h.gotPower = Effect("GotHydrium");
		gc.hydrium = new[] { hydrium };
		gc.power = new GameObject[15];
		for (int i = 0; i < gc.power.Length; i++)
		{
			string tag = PickupTags[i % PickupTags.Length];
			gc.power[i] = Thing(tag, tag, 0.6f, Down(3f), 30f);
			// Power-ups spin about the y axis at 2, while hydrium gets no rotator.
			gc.power[i].AddComponent<Rotator>().tumble = new Vector3(0f, 2f, 0f);
			PickupWepOnContact w = gc.power[i].AddComponent<PickupWepOnContact>();
			w.Score = 50;
			w.gotPower = Effect("GotPower");
		}
		// Missions 5 and 10 get the Carrier and 6 and 11 the Leviathan; every other index (3, 4,
		// 7, 8, 9, 12 and 21) gets the drone boss.
		gc.levelBoss = index == 5 || index == 10 ? Carrier() : (index == 6 || index == 11 ? Leviathan() : Boss());
		gc.miniBoss = MiniBoss();

		gc.HydBar = Panels("HydBar", "HyBar", 11);
		gc.WeapBar = Panels("WeapBar", "WepBar", 11);
		gc.DialogBox = Panels("Dialog", "Movie", 11);
		gc.SlideText = Panels("SlideText", "Untagged", 2);
		gc.SlideAcv = Panels("Achievement", "Untagged", 37);
		// Slide-in texts and achievement panels each remove themselves 3 seconds after they start.
		foreach (RectTransform t in gc.SlideText) t.gameObject.AddComponent<Expire>().seconds = 3f;
		foreach (RectTransform t in gc.SlideAcv) t.gameObject.AddComponent<Expire>().seconds = 3f;
		gc.gameOverBorder = Panel("GameOverBorder", "Untagged");
		gc.LifeBar = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Names and tags both count from 1, so LifeBar[0] is Life1 and LifeBar[4] is Life5.
			gc.LifeBar[i] = Engine.Prefab("Life" + (i + 1));
			gc.LifeBar[i].tag = "Life" + (i + 1);
		}
		gc.waveComplete = Effect("WaveComplete");
		gc.gameOverVoice = Effect("GameOverVoice");
		gc.newHighVoice = Effect("NewHighVoice");
		gc.DisplayManta = new GameObject[10];
		// Ten separate ship prefabs, Manta0 to Manta9, each with its own full set of shots,
		// shield, drones and spawns.
		for (int i = 0; i < 10; i++) gc.DisplayManta[i] = Ship("Manta" + i);

		// The final battle's scene holds its ship; the other missions instantiate it by paint.
		if (index == 21) UnityEngine.Object.Instantiate(gc.DisplayManta[0], Vector3.zero, Quaternion.identity);
		return m;
	}

	public static string SceneName(int index) { return "Mission" + index; }

	public override IEnumerable<(string label, string value)> Shown()
	{
		// A label's text starts null, and the host prints nothing for a null value, so a label
		// appears only once a script writes to it.
		foreach (Text t in Hud) yield return ("HUD " + t.name, t.text);
		yield return ("HUD " + HighScore.name, HighScore.text);
		// The pause menu's Canvas sits on the same object as its PauseManager; a menu reads as
		// shown while its Canvas is enabled.
		foreach (Canvas menu in new[] { PauseMenu.GetComponent<Canvas>(), GameOverMenu, HighScoreMenu }) yield return ("Menu " + menu.name, menu.enabled ? "shown" : "hidden");
		// Values are formatted with the invariant culture, so 0.5 prints as 0.5 on any machine.
		foreach (Slider s in PauseMenu.GetComponentsInChildren<Slider>()) yield return ("Slider " + s.name, s.value.ToString(CultureInfo.InvariantCulture));
		yield return ("Full screen", Screen.fullScreen ? "on" : "off");
	}
}

/// <summary>
/// Stands in for the scenes' timed and out-of-field removal: the object goes after its seconds or
/// once it leaves the field.
/// </summary>
public class Expire : MonoBehaviour
{
	public float seconds;
	float end;

	/// <summary>
	/// The deadline is taken when Start runs, so each instance counts its own seconds from its
	/// first frame in the scene.
	/// </summary>
	void Start() { end = Time.time + seconds; }

	void Update()
	{
		Vector3 p = transform.position;
		// A bound of ±30 on x and z removes an object that leaves the field even before its
		// seconds run out.
		if (Time.time > end || p.x > 30f || p.x < -30f || p.z > 30f || p.z < -30f) Destroy(gameObject);
	}
}
