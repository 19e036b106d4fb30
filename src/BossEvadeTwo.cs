/*
 * Runs a boss gun stage with a fixed 3500 hit points: it descends along z at x = 0 for eight
 * seconds, then weaves sideways inside a boundary while a timer fires one of two random patterns.
 * Evade sets the yManeuver flag and the target speed, FixedUpdate applies them to the Rigidbody,
 * and OnTriggerEnter tracks damage. At zero HP it spawns gun explosions and, through a flag kept
 * in GameControl, the follow-up phase.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class BossEvadeTwo : MonoBehaviour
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
	
	public GameObject shot;
	public GameObject shotleft;
	public GameObject shotright;
	public Transform shotSpawn;
	public Transform shotSpawn2;
	public Transform shotSpawn3;
	public Transform shotSpawn4;
	public Transform shotSpawn5;
	public Transform shotSpawn6;
	public float fireRate;
	public float delay;
	public GameObject blowGuns;
	public GameObject phaseTwo;
	private GameControl myControl;
	private int half;
	
	// Use this for initialization
	void Start ()
	{
		// Starts in the descent; Evade clears this after its 8 second wait.
		yManeuver = true;
	
		// Fixed pool: at 10 per Bolt it takes 350 hits, and at 58 per SupMissile 61 hits, since 60
		// hits leave 20.
		myHitpoints = 3500;
		
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null) 
		{
			myControl = gameControllerObject.GetComponent <GameControl>();
		}
		
		InvokeRepeating ("Fire", delay, fireRate);
		StartCoroutine (Evade ());
	}
	
	void Fire ()
	{
		// Integers 0 to 3, so each pattern has an even chance.
		half = Random.Range (0, 4);
		
		if (half < 2)
		{

			// Pattern one: a straight shot from each of spawn points 1 to 4.
			Instantiate (shot, shotSpawn.position, Quaternion.identity);
			
			Instantiate (shot, shotSpawn3.position, Quaternion.identity);

			Instantiate (shot, shotSpawn2.position, Quaternion.identity);
			
			Instantiate (shot, shotSpawn4.position, Quaternion.identity);

		}
		else
		{

			
			// Pattern two uses only spawn points 5 and 6, each firing straight, left and right,
			// six shots in all.
			Instantiate (shot, shotSpawn5.position, Quaternion.identity);
			
			Instantiate (shot, shotSpawn6.position, Quaternion.identity);


			Instantiate (shotleft, shotSpawn5.position, Quaternion.identity);
			
			Instantiate (shotleft, shotSpawn6.position, Quaternion.identity);

			Instantiate (shotright, shotSpawn5.position, Quaternion.identity);
			
			Instantiate (shotright, shotSpawn6.position, Quaternion.identity);

		}
	}
	
	IEnumerator Evade ()
	{
		yield return new WaitForSeconds (Random.Range (startWait.x, startWait.y));
		

			while (true)
			{ 

				if (yManeuver == false)
				{
					// Target speed toward the centre, random in [0, dodge) and against the sign of
					// x.
					targetManeuver = Random.Range (0, dodge) * -Mathf.Sign (transform.position.x);
					yield return new WaitForSeconds (Random.Range (maneuverTime.x, maneuverTime.y));
					targetManeuver = 0;
					yield return new WaitForSeconds (Random.Range (maneuverWait.x, maneuverWait.y));
				}

				else
				{
				
					yield return new WaitForSeconds (8);
					yManeuver = false;
					
				}


			}

	}
	
	void FixedUpdate ()
	{



		if (yManeuver == false)
		{
			// Velocity x eases toward the target by smoothing * Time.deltaTime per step; then the
			// position is clamped so velocity can't carry the boss past boundary.
			float newManeuver = Mathf.MoveTowards (GetComponent<Rigidbody> ().velocity.x, targetManeuver, smoothing * Time.deltaTime);
			GetComponent<Rigidbody> ().velocity = new Vector3 (newManeuver, 0.0f, 0.0f);
			GetComponent<Rigidbody>().position = new Vector3 
				(
					Mathf.Clamp (GetComponent<Rigidbody>().position.x, boundary.xMin, boundary.xMax), 
					0.0f, 
					Mathf.Clamp (GetComponent<Rigidbody>().position.z, boundary.zMin, boundary.zMax)
					);

			
		}
		else if (yManeuver == true)
		{
			// Descent: z speed eases toward -1 with x pinned to 0.
			float newManeuver = Mathf.MoveTowards (GetComponent<Rigidbody> ().velocity.z, -1.0f, smoothing * Time.deltaTime);
			GetComponent<Rigidbody> ().velocity = new Vector3 (0.0f, 0.0f, newManeuver);
			GetComponent<Rigidbody>().position = new Vector3 
				(
					0, 
					0.0f, 
					Mathf.Clamp (GetComponent<Rigidbody>().position.z, boundary.zMin, boundary.zMax)
					);
			
		}
	}

	void OnTriggerEnter (Collider other) 
	{
		

		// Ignored tags return early; any other unmatched tag leaves HP as it is.
		if (other.tag == "Boundary" || other.tag == "Enemy" || other.tag == "PowerUp" || other.tag == "WepUp" || other.tag == "SheUp" || 
		    other.tag == "LasUp" || other.tag == "MisUp" || other.tag == "DroneUp" || other.tag == "EBolt" || other.tag == "Bonus" || other.tag == "ExpUp"
		    || other.tag == "SmartBomb" || other.tag == "OrbUp" )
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
		
		
		
		if (myHitpoints <= 0)
		{

			// Explosions appear at spawn points 5 and 6, the points pattern two fires from.
			Instantiate (blowGuns, shotSpawn5.position, Quaternion.identity);
			Instantiate (blowGuns, shotSpawn6.position, Quaternion.identity);
			// The phase-two flag in GameControl is checked and set here, so phaseTwo spawns only
			// if no earlier call has set it; the new object takes this boss's position and
			// rotation.
			if (myControl.GetPhaseTwo() == false)
			{
				myControl.SetPhaseTwo(true);
				Instantiate (phaseTwo, transform.position, transform.rotation);
			}
			Destroy (gameObject);
			
		}
		
	}
	

	
}
