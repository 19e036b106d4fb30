/*
 * Runs a boss that descends along z at x = 0 for eight seconds, then drifts sideways within a
 * boundary, while a repeating timer fires one of two random spread patterns. Evade sets the
 * yManeuver flag and the target speed, and FixedUpdate turns them into Rigidbody velocity and a
 * clamped position on each physics step.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class BossEvadeSmug : MonoBehaviour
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
	
	/// <summary>
	/// True while descending; Evade clears it after the 8 second wait and never sets it again.
	/// </summary>
	private bool yManeuver;
	
	private int myHitpoints;
	
	public GameObject shot;
	public GameObject shotleft;
	public GameObject shotright;
	
	public Transform shotSpawn1;
	public Transform shotSpawn2;
	public Transform shotSpawn3;

	public float fireRate;
	public float delay;
	private int half; 
	private int halfbeam;


	// Use this for initialization
	void Start ()
	{
		halfbeam = 0;

		half = 0;
		yManeuver = true;
		InvokeRepeating ("Fire", delay, fireRate);
		StartCoroutine (Evade ());
	}
	
	void Fire ()
	{
		// Random.Range with ints excludes the upper bound, so half is 0 to 3 and each branch is
		// taken half the time.
		half = Random.Range (0, 4);
		
		if (half < 2)
		{
			
			// Shots are spawned without a parent, so once created they stay in world space apart
			// from the boss.
			Instantiate (shot, shotSpawn1.position, Quaternion.identity);
			
			Instantiate (shot, shotSpawn2.position, Quaternion.identity);
			
			Instantiate (shot, shotSpawn3.position, Quaternion.identity);
		

			
			
		}
		else
		{
			// Spread pattern: one left and one right shot at each of the three spawn points, six
			// in all, all with identity rotation, so any difference in heading lies in the prefabs
			// themselves.
			Instantiate (shotleft, shotSpawn1.position, Quaternion.identity);
			
			Instantiate (shotleft, shotSpawn2.position, Quaternion.identity);
			
			Instantiate (shotleft, shotSpawn3.position, Quaternion.identity);
			
			
			Instantiate (shotright, shotSpawn1.position, Quaternion.identity);
			
			Instantiate (shotright, shotSpawn2.position, Quaternion.identity);
			
			Instantiate (shotright, shotSpawn3.position, Quaternion.identity);
			

		}
	}
	
	IEnumerator Evade ()
	{
		yield return new WaitForSeconds (Random.Range (startWait.x, startWait.y));
		

			while (true)
			{ 

				if (yManeuver == false)
				{
					// The target speed points back toward x = 0: up to dodge units per second,
					// against the sign of x.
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
			// Velocity x steps toward targetManeuver by smoothing * Time.deltaTime per physics
			// step; z velocity is dropped, and the position is clamped to boundary with y held at
			// 0.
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
			// During the descent z speed eases toward -1 while x is fixed at 0.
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

	
}
