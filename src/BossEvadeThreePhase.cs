/*
 * Runs a boss stage that resumes with the hit points stored in GameControl, fires two forward
 * shots on a timer, and hands over once it moves past x = 31. FixedUpdate watches the Rigidbody's
 * x: at 21 it stops the carrier sound, and at 31 it saves HP, spawns phaseTwo at (16, 0, 19) and
 * destroys itself. OnTriggerEnter subtracts damage per projectile tag and, on a kill, pays out
 * once and spawns the explosion. This class sets no velocity, and Evade only waits while yManeuver
 * stays true.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class BossEvadeThreePhase : MonoBehaviour
{
	public Boundary boundary;
	public float tilt;
	public float dodge;
	public float smoothing;
	public Vector2 startWait;
	public Vector2 maneuverTime;
	public Vector2 maneuverWait;
	
	public float  currentSpeed;
	private float targetManeuver;
	
	private bool yManeuver;
	
	private int myHitpoints;
	/// <summary>
	/// False once the boss is killed or has handed over, which blocks a second payout.
	/// </summary>
	private bool checkHP;
	private bool SoundOn;
	public GameObject shot;
	public GameObject shotleft;
	public GameObject shotright;
	
	public Transform shotSpawn1;
	public Transform shotSpawn2;
	public float fireRate;
	public float delay;
	public GameObject blowShip;
	public GameObject phaseTwo;
	
	private int half; 
	private int halfbeam;
	
	private GameControl myControl;
	
	// Use this for initialization
	void Start ()
	{
		
		halfbeam = 0;
		
		half = 0;
		checkHP = true;
		SoundOn = true;
		yManeuver = true;
		
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null) 
		{
			myControl = gameControllerObject.GetComponent <GameControl>();
		}
		
		// Hit points continue from the last value given to SetLeviHP, so damage dealt before a
		// hand-over carries into this stage.
		myHitpoints = myControl.GetLeviHP();
		
		InvokeRepeating ("Fire", delay, fireRate);
		StartCoroutine (Evade ());
	}
	
	void Fire ()
	{
		half = Random.Range (0, 3);
		
		if (half < 3)
		{
			// Each spawn point fires one unrotated shot on every timer call.
			Instantiate (shot, shotSpawn1.position, Quaternion.identity);
			
			Instantiate (shot, shotSpawn2.position, Quaternion.identity);
		}
	}
	
	IEnumerator Evade ()
	{
		yield return new WaitForSeconds (Random.Range (startWait.x, startWait.y));
		
		
		while (true)
		{ 
			
			if (yManeuver == false)
			{
				targetManeuver = Random.Range (0, dodge) * -Mathf.Sign (transform.position.x);
				yield return new WaitForSeconds (Random.Range (maneuverTime.x, maneuverTime.y));
				targetManeuver = 0;
				yield return new WaitForSeconds (Random.Range (maneuverWait.x, maneuverWait.y));
			}
			
			else
			{
				
				yield return new WaitForSeconds (509);
				
				
			}
			
			
		}
		
	}
	
	void FixedUpdate ()
	{
		
		// SoundOn makes the stop call happen once, on the first physics step past x = 21.
		if (GetComponent<Rigidbody>().position.x > 21 && SoundOn == true)
		{
			SoundOn = false;
			DarkTonic.MasterAudio.MasterAudio.StopAllOfSound("Carrier");
		}
		if (GetComponent<Rigidbody>().position.x > 31)
		{
			checkHP = false;
			
			
			// HP is saved before Destroy so the next stage can read it back through GetLeviHP.
			myControl.SetLeviHP (myHitpoints);
			Vector3 startPlace = new Vector3 (16, 0, 19); 
			Instantiate (phaseTwo, startPlace, phaseTwo.transform.rotation);
			Destroy (gameObject);
			
		}
	}
	
	void OnTriggerEnter (Collider other) 
	{
		
		
		// Early return for tags that must not hurt the boss; unlisted tags fall through but match
		// no damage branch.
		if (other.tag == "Boundary" || other.tag == "Enemy" || other.tag == "PowerUp" || other.tag == "WepUp" || other.tag == "SheUp" || 
		    other.tag == "LasUp" || other.tag == "MisUp" || other.tag == "DroneUp" || other.tag == "EBolt" || other.tag == "Bonus" || other.tag == "ExpUp"
		    || other.tag == "SmartBomb" || other.tag == "OrbUp")
		{
			return;
		}
		if (other.tag == "Bolt")
		{
			myHitpoints -= 10;
			
		}
		if (other.tag == "SupBolt")
		{
			myHitpoints -= 20;
			
		}
		if (other.tag == "Missile")
		{
			myHitpoints -= 32;
			
		}
		if (other.tag == "SupMissile")
		{
			// SupMissile is the heaviest hit: 58 taken from 40 HP leaves -18, which still counts
			// as a kill because the test below is <= 0.
			myHitpoints -= 58;
			
		}
		if (other.tag == "Cannon")
		{
			myHitpoints -= 5;
			
		}
		if (other.tag == "SupCannon")
		{
			myHitpoints -= 15;
			
		}
		
		
		
		// Kill is scored only while checkHP is true, that is, before the boss has crossed x = 31
		// or been killed.
		if (myHitpoints <= 0 && checkHP == true)
		{
			checkHP = false;
			// The kill also informs GameControl through BigBoss and both counters before the
			// explosion spawns at the boss's position and rotation.
			myControl.AddScore(20000);
			myControl.BigBoss();
			myControl.TargetCounter ();
			myControl.EShipsCounter();
			DarkTonic.MasterAudio.MasterAudio.StopAllOfSound("Carrier");
			Instantiate (blowShip, transform.position, transform.rotation);
			Destroy (gameObject);
			
		}
		
	}
	
	
	
}
