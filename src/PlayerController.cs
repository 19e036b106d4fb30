/*
 * Runs the player ship. Start reads saved PlayerPrefs to choose the weapon type (1 blaster, 2
 * cannon, 3 missile), its power and its fire rate. FixedUpdate moves and tilts the rigidbody
 * inside boundary. Update spawns projectile prefabs, with count and spawn points set by type and
 * power tier. OnTriggerEnter applies pickups and enemy hits by tag. wepType, wepPower, the three
 * per-type counters and fireRate are shared by these methods, while lives, shield and drone flags,
 * orbs and score counters are kept in the GameControl that Start looks up, which every trigger and
 * Update call then uses.
 */
using UnityEngine;

/// <summary>
/// Serializable so its four limits are set in the Inspector; PlayerController and ShieldController
/// clamp rigidbody x and z to them.
/// </summary>
[System.Serializable]
public class Boundary
{
    public float xMin, xMax, zMin, zMax;
}

public class PlayerController : MonoBehaviour
{

	public float speed;
	public float tilt;
	public Boundary boundary;
	
	/// <summary>
	/// Power of the active weapon, from which Update picks the shot pattern; it mirrors whichever
	/// counter below matches wepType.
	/// </summary>
	public int wepPower;

	/// <summary>
	/// Per-type counters persist across type changes: blaster at 5, then a cannon pickup, then a
	/// laser pickup gives blaster 6.
	/// </summary>
	private int blsPower;
	private int canPower;
	private int misPower;

	/// <summary>
	/// 1 blaster, 2 cannon, 3 missile; Update fires 1 or less as blaster and 3 or more as missile.
	/// </summary>
	private int wepType;
	
	public GameObject shot;  
	public GameObject superShot; 
	public GameObject leftShot;
	public GameObject rightShot;

	public GameObject cannon;
	public GameObject superCannon; 
	public GameObject leftCannon;
	public GameObject rightCannon;

	public GameObject missile;  
	public GameObject superMissile; 
	public GameObject leftMissile;
	public GameObject rightMissile;

	public GameObject MyShield;
	public GameObject MyLeftDrone;
	public GameObject MyRightDrone;
	public GameObject MyExplosion;
	public GameObject LifeExplosion;
	public GameObject MyOrb;
	
	public Transform shotSpawn;
	public Transform shotSpawn2;
	public Transform shotSpawn3;
	public Transform shotSpawn4;
	public Transform shotSpawn5;
	
	/// <summary>
	/// Seconds between shots; Start and the type-changing pickups overwrite the Inspector value.
	/// </summary>
	public float fireRate;
	/// <summary>
	/// Time.time before which no new shot fires.
	/// </summary>
	private float nextFire;
	
	private bool myAutoFire;
	private bool YInvert;
	
	private GameControl myControl;
	
	void Start()
	{
		// Levels 8 to 12 read the Arcade keys, level 21 gets a fixed power 4 missile, and every
		// other level reads the Story keys.
		switch (PlayerPrefs.GetInt ("CurrentLevel"))
		{
			default: 
				// A missing key reads as 0 and, like any value other than 1 to 3, lands in
				// default: blaster at power 1.
				switch(PlayerPrefs.GetInt ("StoryWepGroup"))
				{
				default:
					wepType = 1;
					
					wepPower = 1;
					blsPower = 1;
					misPower = 0;
					canPower = 0;
					
					fireRate = 0.3f;
					break;
				case 1:
					wepType = 1;
					
					wepPower = PlayerPrefs.GetInt ("StoryBlaster");
					blsPower = PlayerPrefs.GetInt ("StoryBlaster");
					misPower = 0;
					canPower = 0;
					
					fireRate = 0.3f;
					break;
				case 2:
					wepType = 2;
					
					wepPower = PlayerPrefs.GetInt ("StoryCannon");
					canPower = PlayerPrefs.GetInt ("StoryCannon");
					blsPower = 0;
					misPower = 0;
					
					fireRate = 0.2f;
					break;
				case 3:
					wepType = 3;
					
					wepPower = PlayerPrefs.GetInt ("StoryMissile");
					misPower = PlayerPrefs.GetInt ("StoryMissile");
					blsPower = 0;
					canPower = 0;
					
					fireRate = 0.82f;
					break;
				}
				break;
			case 8:
			case 9:
			case 10:
			case 11:
			case 12:
			// This switch has no default, so a stored group outside 0 to 3 assigns nothing and the
			// fields keep their serialized or default values.
			switch(PlayerPrefs.GetInt ("ArcadeWepGroup"))
			{
			case 0:
				wepType = 1;
				
				wepPower = 1;
				blsPower = 1;
				misPower = 0;
				canPower = 0;
				
				fireRate = 0.3f;
				break;
			case 1:
				wepType = 1;
				
				wepPower = PlayerPrefs.GetInt ("ArcadeBlaster");
				blsPower = PlayerPrefs.GetInt ("ArcadeBlaster");
				misPower = 0;
				canPower = 0;
				
				fireRate = 0.3f;
				break;
			case 2:
				wepType = 2;
				
				wepPower = PlayerPrefs.GetInt ("ArcadeCannon");
				canPower = PlayerPrefs.GetInt ("ArcadeCannon");
				blsPower = 0;
				misPower = 0;
				
				fireRate = 0.2f;
				break;
			case 3:
				wepType = 3;
				
				wepPower = PlayerPrefs.GetInt ("ArcadeMissile");
				misPower = PlayerPrefs.GetInt ("ArcadeMissile");
				blsPower = 0;
				canPower = 0;
				
				fireRate = 0.82f;
				break;
			}
				break;
			case 21:	
				wepType = 3;
				
				wepPower = 4;
				misPower = 4;
				blsPower = 0;
				canPower = 0;
				
				fireRate = 0.82f;
				break;
				
		}
		
		myAutoFire = false;
		
		YInvert = false;
		
		// Also re-read each FixedUpdate, so a change to the setting applies mid-play.
		if (PlayerPrefs.GetInt ("MyInvertY") == 1)  YInvert = true; else YInvert = false;
		
		// Every later use of myControl depends on this lookup by tag succeeding.
		GameObject gameControlObject = GameObject.FindWithTag ("GameController");
		if (gameControlObject != null) 
		{
			myControl = gameControlObject.GetComponent <GameControl>();
		}
		if (gameControlObject == null) 
		{
			Debug.Log ("Cannot find 'Game Control'");
		}
	}
	
	/// <summary>
	/// Each tag has its own if, so a collider runs only the branch for its tag; pickups are not
	/// destroyed here.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "LasUp")  
		{
			// Same type raises its counter; another type switches, raises that type's saved
			// counter and pushes the new rate. GotWeapon is told either way, and WepUp and MisUp
			// follow the same pattern.
			if(wepType == 1) 
			{
				blsPower++;
				wepPower = blsPower;
			}
			else {
				wepType = 1; 
				
				blsPower++;
				wepPower = blsPower;
				
				fireRate = 0.3f;
				myControl.SetFireRate (fireRate);
			}
			myControl.GotWeapon (wepType, wepPower);
		}
		
		if (other.tag == "WepUp")  
			{
				if(wepType == 2)
				{
					canPower++;
					wepPower = canPower;
				}
				else {
							wepType = 2;
						
							canPower++;
							wepPower = canPower;
						
							fireRate = 0.2f;
							myControl.SetFireRate (fireRate);
					}
				myControl.GotWeapon (wepType, wepPower);
				}
		
				if (other.tag == "MisUp")  
					{
				if(wepType == 3)
				{
					misPower++;
					wepPower = misPower;
				}
				else {
					wepType = 3;
					
					misPower++;
					wepPower = misPower;
					
					fireRate = 0.82f;
					myControl.SetFireRate (fireRate);
					}
				myControl.GotWeapon (wepType, wepPower);
				}
				
				if (other.tag == "SheUp")  
		{
			// SheCounter runs on every pickup, but a shield spawns only while the flag is below 1;
			// ShieldController resets it to 0 when the shield breaks.
			myControl.SheCounter ();
			if (myControl.GetIsShield () < 1) 
			{				
				myControl.SetIsShield (1);
				
				Instantiate(MyShield, GetComponent<Rigidbody>().position, shotSpawn.rotation);
			}
		}
		
		if (other.tag == "DroneUp")  
		{  
				// Fills the left slot first, then the right; with both filled the pickup does
				// nothing. Friends is called only when the second drone arrives.
				if (myControl.GetIsLeftDrone () < 1)  
			{
				myControl.SetIsLeftDrone (1);
				
				Instantiate(MyLeftDrone, GetComponent<Rigidbody>().position, shotSpawn.rotation);
			}
				else if (myControl.GetIsRightDrone () < 1) 
				{
					myControl.Friends ();
					myControl.SetIsRightDrone (1);
					
					Instantiate(MyRightDrone, GetComponent<Rigidbody>().position, shotSpawn.rotation);
				}
		}
		if (other.tag == "OrbUp")  
		{
			// At most three orbs; each is placed 5 units from the ship by RandomCircle and turned
			// so its forward axis points back at the ship.
			if (myControl.GetNumOrbs () < 3) 
			{
				Vector3 center = transform.position;
				Vector3 position = RandomCircle(center, 5);
				Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, center - position);
				Instantiate(MyOrb, position, rotation);    
				
				myControl.AddOrb ();
			}
		}
		if (other.tag == "EBolt") 
		{
			// During slow time or a smart bomb the bolt is just removed; otherwise, with lives at
			// 0 or below, the ship explodes and the game ends, and with lives left one is lost.
			if (!myControl.GetSlowTime () && !myControl.GetSmartBomb ()) 
			{
				if (myControl.GetNumLives() <= 0) 
				{
					Instantiate(MyExplosion, GetComponent<Rigidbody>().position, Quaternion.identity);
					
					myControl.MyGameOver ();
					Destroy (other.gameObject);
					Destroy (gameObject);
				}
				else
				{
					myControl.LoseLife ();
					
					Instantiate(LifeExplosion, GetComponent<Rigidbody>().position, Quaternion.identity);
									
					Destroy (other.gameObject);
				}
			}
			else
			{
				Destroy (other.gameObject);
			}
		}
		// Same rules as a bolt, but the beam object is not destroyed, and during slow time or a
		// smart bomb nothing happens.
		if (other.tag == "EBeam1" || 
		    other.tag == "EBeam2" ||
		    other.tag == "EBeam3" ||
		    other.tag == "EBeam4") 
		{
			if (!myControl.GetSlowTime () && !myControl.GetSmartBomb ()) {
				if (myControl.GetNumLives () <= 0) {
					Instantiate (MyExplosion, GetComponent<Rigidbody> ().position, Quaternion.identity);
					
					myControl.MyGameOver ();
					Destroy (gameObject);
				}
				else
				{
					myControl.LoseLife ();
					
					Instantiate(LifeExplosion, GetComponent<Rigidbody>().position, Quaternion.identity);
				}
			}
		}
		
		if (other.tag == "Bonus") 
		{			
			myControl.AddBonus (10, 0.1f);	
		}
		if (other.tag == "ExpUp") 
		{			
			// Experience is saved in PlayerPrefs at once as well as counted by GameControl.
			int ExpTemp = PlayerPrefs.GetInt("MyExp");
			ExpTemp++;
			
			PlayerPrefs.SetInt("MyExp", ExpTemp);
			
			myControl.ExpCounter (1);
		}
		if (other.tag == "SmartBomb")  
		{
			myControl.Boom ();	
			myControl.SmartCounter ();
		}
	}
	
	void Update ()
	{
		// Toggles on button release, so one press flips auto fire once; ignored while paused or in
		// a movie.
		if (Input.GetButtonUp ("Fire2") && !myControl.GetPaused() && !myControl.GetMovie ()) 
		{
			myAutoFire = !myAutoFire;
			
			myControl.SetAutoFire (myAutoFire);
		}
		
		if (Input.GetButton ("Fire1") || myAutoFire)  
		{
			if (Time.time > nextFire && !myControl.GetPaused() && !myControl.GetMovie ())
			{
				// With fireRate 0.3 at Time.time 10, the next shot is allowed after 10.3, whether
				// the button is held or auto fire is on.
				nextFire = Time.time + fireRate;
				
				// All types share the tiers up to 3, 4 to 6, 7 to 9 and 10 or more, each adding
				// spawn points or switching to super and side prefabs.
				if(wepType <= 1)// blaster
				{
					if(wepPower <= 3)
					{
						Instantiate(shot, shotSpawn.position, Quaternion.identity);
					}
					else if(wepPower > 3 && wepPower <= 6)
					{
						Instantiate(shot, shotSpawn2.position, Quaternion.identity);
						Instantiate(shot, shotSpawn3.position, Quaternion.identity);						
					}
					else if(wepPower > 6 && wepPower <= 9)
					{
						Instantiate(shot, shotSpawn.position, Quaternion.identity);
						Instantiate(shot, shotSpawn2.position, Quaternion.identity);
						Instantiate(shot, shotSpawn3.position, Quaternion.identity);						
					}
					else if(wepPower >= 10)
					{
						Instantiate(rightShot, shotSpawn2.position, Quaternion.identity);
						Instantiate(leftShot, shotSpawn3.position, Quaternion.identity);
						Instantiate(superShot, shotSpawn4.position, Quaternion.identity);
						Instantiate(superShot, shotSpawn5.position, Quaternion.identity);
					}
				}
				else if(wepType == 2) // cannon
				{
					if(wepPower <= 3)
					{
						Instantiate(cannon, shotSpawn4.position, Quaternion.identity);
						Instantiate(cannon, shotSpawn5.position, Quaternion.identity);
					}
					else if(wepPower > 3 && wepPower <= 6)
					{
						Instantiate(cannon, shotSpawn.position, Quaternion.identity);
						Instantiate(cannon, shotSpawn2.position, Quaternion.identity);
						Instantiate(cannon, shotSpawn3.position, Quaternion.identity);						
					}
					else if(wepPower > 6 && wepPower <= 9)
					{
						Instantiate(cannon, shotSpawn4.position, Quaternion.identity);
						Instantiate(cannon, shotSpawn5.position, Quaternion.identity);
						Instantiate(cannon,  shotSpawn2.position, Quaternion.identity);
						Instantiate(cannon, shotSpawn3.position, Quaternion.identity);
					}
					else if(wepPower >= 10)
					{
						Instantiate(leftCannon, shotSpawn4.position, Quaternion.identity);
						Instantiate(rightCannon, shotSpawn5.position, Quaternion.identity);
						Instantiate(rightCannon, shotSpawn2.position, Quaternion.identity);
						Instantiate(leftCannon, shotSpawn3.position, Quaternion.identity);
						Instantiate(superCannon, shotSpawn.position, Quaternion.identity);
					}
				}
				else if(wepType >= 3) // missile
				{
					if(wepPower <= 3)
					{
						Instantiate(missile, shotSpawn.position, Quaternion.identity);
					}
					else if(wepPower > 3 && wepPower <= 6)
					{
						Instantiate(missile, shotSpawn2.position, Quaternion.identity);
						Instantiate(missile, shotSpawn3.position, Quaternion.identity);						
					}
					else if(wepPower > 6 && wepPower <= 9)
					{
						Instantiate(missile, shotSpawn.position, Quaternion.identity);
						Instantiate(missile, shotSpawn2.position, Quaternion.identity);
						Instantiate(missile, shotSpawn3.position, Quaternion.identity);						
					}
					else if(wepPower >= 10)
					{
						Instantiate(superMissile, shotSpawn4.position, Quaternion.identity);
						Instantiate(superMissile, shotSpawn5.position, Quaternion.identity);
						Instantiate(rightMissile, shotSpawn2.position, Quaternion.identity);
						Instantiate(leftMissile, shotSpawn3.position, Quaternion.identity);
					}
				}
			}
		}
	}
	
	void FixedUpdate () 
	{
		// Re-read every physics step so toggling the setting needs no restart.
		if (PlayerPrefs.GetInt("MyInvertY") == 1)  YInvert = true; else YInvert = false;
		
		float moveHorizontal = Input.GetAxis ("Horizontal");
		float moveVertical = Input.GetAxis ("Vertical") * (YInvert ? -1 : 1);
		
		Vector3 movement = new Vector3 (moveHorizontal, 0.0f, moveVertical);
		
		// Velocity comes straight from the axes: full right at speed 10 gives 10 units per second
		// on x.
		GetComponent<Rigidbody>().velocity = movement * speed;		

	    // Clamped after setting velocity, so each step pulls the ship back inside the boundary and
	    // holds y at 0.
	    GetComponent<Rigidbody>().position = new Vector3 
		(
			Mathf.Clamp (GetComponent<Rigidbody>().position.x, boundary.xMin, boundary.xMax), 
			0.0f, 
			Mathf.Clamp (GetComponent<Rigidbody>().position.z, boundary.zMin, boundary.zMax)
		);

		// Roll follows sideways speed: velocity.x 5 with tilt 4 gives -20 degrees about z.
		GetComponent<Rigidbody>().rotation = Quaternion.Euler (0.0f, 0.0f, GetComponent<Rigidbody>().velocity.x * -tilt);
	}
	
	/// <summary>
	/// Returns a point radius away from center at a random angle in the x-y plane, keeping center's
	/// z; angle 90 gives center plus radius on x.
	/// </summary>
	Vector3 RandomCircle ( Vector3 center ,   float radius  )
	{ 
		float ang = Random.value * 360; 
		Vector3 pos; 
		pos.x = center.x + radius * Mathf.Sin(ang * Mathf.Deg2Rad); 
		pos.y = center.y + radius * Mathf.Cos(ang * Mathf.Deg2Rad); 
		pos.z = center.z; 
		return pos; 
	} 
}
