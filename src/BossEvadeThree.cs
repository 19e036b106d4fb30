/*
 * Controls a boss stage that takes damage from player projectiles, keeps its hit points in the
 * shared GameControl, and hands over to a follow-up object once it passes x = -31. Start reads the
 * stored HP; FixedUpdate watches the Rigidbody's x to stop the carrier sound at -21 and to save HP
 * and spawn phaseTwo at -31; OnTriggerEnter subtracts damage and handles the kill. The firing
 * timer and the Evade coroutine run alongside, and this class sets no velocity itself.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class BossEvadeThree : MonoBehaviour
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
	/// Cleared on a kill or on hand-over, so the kill reward can't be paid afterwards.
	/// </summary>
	private bool checkHP;
	/// <summary>
	/// Lets the carrier sound be stopped only once.
	/// </summary>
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

		// HP comes from GameControl rather than a constant, so it can continue a value stored by
		// an earlier SetLeviHP call.
		myHitpoints = myControl.GetLeviHP();
		
		InvokeRepeating ("Fire", delay, fireRate);
		StartCoroutine (Evade ());
	}
	
	void Fire ()
	{
		half = Random.Range (0, 3);

		if (half < 3)
		{
			// Two forward shots per call, one from each spawn point, with identity rotation.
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
				
					// yManeuver starts true and this class never clears it, so the loop stays in
					// this branch.
					yield return new WaitForSeconds (509);
					
					
				}


			}

	}
	
	void FixedUpdate ()
	{

		if (GetComponent<Rigidbody>().position.x < -21 && SoundOn == true)
		{
			SoundOn = false;
			DarkTonic.MasterAudio.MasterAudio.StopAllOfSound("Carrier");
		}
		// Past x = -31 the remaining HP is written back before this object is destroyed, and
		// phaseTwo appears at (-16, 0, 19); any object whose Start reads GetLeviHP then resumes
		// from that value.
		if (GetComponent<Rigidbody>().position.x < -31)
		{
			checkHP = false;
			
			
			myControl.SetLeviHP (myHitpoints);
			Vector3 startPlace = new Vector3 (-16, 0, 19); 
			Instantiate (phaseTwo, startPlace, phaseTwo.transform.rotation);
			Destroy (gameObject);
			
		}
	}
	
	void OnTriggerEnter (Collider other) 
	{
		

		// Pickups, other enemies, enemy bolts and the boundary deal no damage; tags not listed
		// here or below also leave HP unchanged.
		if (other.tag == "Boundary" || other.tag == "Enemy" || other.tag == "PowerUp" || other.tag == "WepUp" || other.tag == "SheUp" || 
		    other.tag == "LasUp" || other.tag == "MisUp" || other.tag == "DroneUp" || other.tag == "EBolt" || other.tag == "Bonus" || other.tag == "ExpUp"
		    || other.tag == "SmartBomb" || other.tag == "OrbUp")
		{
			return;
		}
		if (other.tag == "Bolt")
		{
			// Damage per hit by tag: Bolt 10, SupBolt 20, Missile 32, SupMissile 58, Cannon 5,
			// SupCannon 15. With 100 HP left, two SupMissiles (116) bring it to -16 and trigger
			// the kill.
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


		
		// Kill awards 20000 score and updates the boss, target and ship counters once, since
		// checkHP is cleared before the object is destroyed at the end of the frame.
		if (myHitpoints <= 0 && checkHP == true)
		{
			checkHP = false;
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
