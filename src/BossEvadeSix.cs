/*
 * Drives a boss that first slides down the z axis pinned at x = 0, then after a fixed pause weaves
 * left and right inside a bounding box, while a three-step firing cycle runs on a repeating timer.
 * The Evade coroutine only sets the target sideways speed and the yManeuver flag, and FixedUpdate
 * reads both on each physics step to move the Rigidbody. Fire shares no state with movement, but
 * its clones are parented to the spawn points' parent, so they ride along with the boss.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class BossEvadeSix : MonoBehaviour
{
	public Boundary boundary;
	public float tilt;
	public float dodge;
	public float smoothing;
	public Vector2 startWait;
	public Vector2 maneuverTime;
	public Vector2 maneuverWait;
	
	public float  currentSpeed;
	/// <summary>
	/// Target x velocity set by Evade and approached by FixedUpdate; zero means ease to a stop.
	/// </summary>
	private float targetManeuver;
	

	/// <summary>
	/// True during the opening descent; Evade clears it once, and after that the boss only moves
	/// sideways.
	/// </summary>
	private bool yManeuver;
	private int myHitpoints;

	public GameObject shot;
	public GameObject shotleft;
	public GameObject shotright;
	public GameObject shotdown;
	public Transform shotSpawn;
	public Transform shotSpawn2;
	public Transform shotSpawn3;
	public Transform shotSpawn4;
	public GameObject muzz1;
	public GameObject muzz2;
	public GameObject muzz3;
	public GameObject muzz4;






	public float fireRate;
	public float delay;
	/// <summary>
	/// Step of Fire's cycle: 0 spawns muzzles, 1 fires shots, 2 clears beams and wraps back to 0.
	/// </summary>
	private int half;
	// Use this for initialization
	void Start ()
	{
		yManeuver = true;
		half = 0;
		// Fire starts after delay seconds and repeats every fireRate seconds, so one full cycle
		// spans three calls; with fireRate 2, muzzles appear at delay, shots at delay + 2 and
		// cleanup at delay + 4.
		InvokeRepeating ("Fire", delay, fireRate);
		StartCoroutine (Evade ());
	}
	
	void Fire ()
	{

		switch (half) 
		{
		case 0:
		default:
			GameObject clone = Instantiate (muzz1, shotSpawn.position, Quaternion.identity) as GameObject;
			// Each clone is parented to the spawn point's parent so it travels with the boss
			// instead of staying where it appeared.
			clone.transform.parent = shotSpawn.parent.transform;
			GameObject clone2 = Instantiate (muzz2, shotSpawn2.position, Quaternion.identity) as GameObject;
			clone2.transform.parent = shotSpawn2.parent.transform;
			GameObject clone3 = Instantiate (muzz3, shotSpawn3.position, Quaternion.identity) as GameObject;
			clone3.transform.parent = shotSpawn3.parent.transform;
			GameObject clone4 = Instantiate (muzz4, shotSpawn4.position, Quaternion.identity) as GameObject;
			clone4.transform.parent = shotSpawn4.parent.transform;
			half ++;
			break;
		case 1:
			// FindWithTag returns a single object per tag, so only one muzzle per tag is removed
			// on each pass.
			Destroy (GameObject.FindWithTag("Muzz1"));
			Destroy (GameObject.FindWithTag("Muzz2"));
			Destroy (GameObject.FindWithTag("Muzz3"));
			Destroy (GameObject.FindWithTag("Muzz4"));
			GameObject cloneshot1 = Instantiate (shot, shotSpawn.position, shotSpawn.parent.rotation) as GameObject;
			cloneshot1.transform.parent = shotSpawn.parent.transform;
		
			// Side and rear shots take the parent's rotation turned 270, 90 and 180 degrees about
			// y, so together with the forward shot they leave in four directions.
			GameObject cloneshot2 = Instantiate (shotleft, shotSpawn2.position, shotSpawn2.parent.rotation * Quaternion.Euler(0, 270, 0)) as GameObject;
			cloneshot2.transform.parent = shotSpawn2.parent.transform;
			GameObject cloneshot3 = Instantiate (shotright, shotSpawn3.position, shotSpawn3.parent.rotation * Quaternion.Euler(0, 90, 0)) as GameObject;
			cloneshot3.transform.parent = shotSpawn3.parent.transform;
			GameObject cloneshot4 = Instantiate (shotdown, shotSpawn4.position, shotSpawn4.parent.rotation * Quaternion.Euler(0, 180, 0)) as GameObject;
			cloneshot4.transform.parent = shotSpawn4.parent.transform;
			half ++;
			break;
		case 2:
			// The looping beam sound is stopped before one object for each of the four EBeam tags
			// is removed.
			DarkTonic.MasterAudio.MasterAudio.StopAllOfSound("DoomBeam");


			Destroy (GameObject.FindWithTag("EBeam1"));
			Destroy (GameObject.FindWithTag("EBeam2"));
			Destroy (GameObject.FindWithTag("EBeam3"));
			Destroy (GameObject.FindWithTag("EBeam4"));
			half = 0;
			break;
		case 3:
			half = 0;
			break;
			
		}
	}
	
	IEnumerator Evade ()
	{
		// Random pause within startWait before the first movement decision.
		yield return new WaitForSeconds (Random.Range (startWait.x, startWait.y));
		

			while (true)
			{ 

				if (yManeuver == false)
				{
					// Heads back toward the centre: a random speed in [0, dodge) with the sign
					// opposite to x, so at x = 5 with dodge 6 the target lies between -6 and 0. At
					// exactly x = 0 Mathf.Sign gives 1, so the push is negative.
					targetManeuver = Random.Range (0, dodge) * -Mathf.Sign (transform.position.x);
					yield return new WaitForSeconds (Random.Range (maneuverTime.x, maneuverTime.y));
					// Zeroing the target lets FixedUpdate ease to a halt during the maneuverWait
					// pause.
					targetManeuver = 0;
					yield return new WaitForSeconds (Random.Range (maneuverWait.x, maneuverWait.y));
				}

				else
				{
				
					// The descent lasts these 4 seconds after the start wait; once the flag flips,
					// the loop never returns to this branch.
					yield return new WaitForSeconds (4);
					yManeuver = false;
					
				}


			}

	}
	
	void FixedUpdate ()
	{



		if (yManeuver == false)
		{
			// MoveTowards changes velocity by at most smoothing * Time.deltaTime per step, and
			// deltaTime equals the fixed step here; with smoothing 7.5 and 0.02 s steps it takes
			// 34 steps to go from 0 to 5.
			float newManeuver = Mathf.MoveTowards (GetComponent<Rigidbody> ().velocity.x, targetManeuver, smoothing * Time.deltaTime);
			GetComponent<Rigidbody> ().velocity = new Vector3 (newManeuver, 0.0f, 0.0f);
			// Clamping the position after setting velocity keeps the boss inside boundary even
			// where velocity alone would carry it past; y is forced to 0.
			GetComponent<Rigidbody>().position = new Vector3 
				(
					Mathf.Clamp (GetComponent<Rigidbody>().position.x, boundary.xMin, boundary.xMax), 
					0.0f, 
					Mathf.Clamp (GetComponent<Rigidbody>().position.z, boundary.zMin, boundary.zMax)
					);

			
		}
		else if (yManeuver == true)
		{
			// Descent eases the z speed toward -1, while x is pinned at 0 and only z is clamped.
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
