/*
 * Drives a boss that eases down the z axis for its entry, then dodges sideways within the boundary
 * while firing shots and spawning drones on two separate repeating timers. Start sets yManeuver,
 * schedules Fire and Drone, and starts Evade. Evade changes yManeuver and targetManeuver over
 * time, and FixedUpdate applies them to the Rigidbody each physics step.
 */
using UnityEngine;
using System.Collections;

public class BossEvadeOne : MonoBehaviour
{	
	
	public Boundary boundary;
	public float tilt;
	public float dodge;
	public float smoothing;
	public Vector2 startWait;
	public Vector2 maneuverTime;
	public Vector2 maneuverWait;
	public float currentSpeed ;
	private float targetManeuver;
	private bool yManeuver;
	
	public GameObject shot;
	public Transform shotSpawn;
	public Transform shotSpawn2;
	public Transform shotSpawn3;
	public Transform shotSpawn4;
	public Transform shotSpawn5;
	public Transform shotSpawn6;
	public float fireRate;
	public float delay;
	public GameObject myDrone;
	public Transform droneSpawn;
	public Transform droneSpawn2;
	public float droneRate;
	public float droneDelay;
	private int half;	
	
	void Start (){
		yManeuver =true;
		InvokeRepeating ("Fire", delay, fireRate);
		// Drone runs on its own timer, so every droneRate seconds two drones appear regardless of
		// the Fire timing.
		InvokeRepeating ("Drone", droneDelay, droneRate);
		StartCoroutine (Evade ());
	}

	void Drone (){	
		Instantiate(myDrone, droneSpawn.position, Quaternion.identity);
		Instantiate(myDrone, droneSpawn2.position, Quaternion.identity);

	}

	void Fire (){
		
		// Random.Range(0, 2) yields 0 or 1, so each volley fires from either spawns 1, 3 and 5 or
		// spawns 2, 4 and 6, with equal odds.
		half = Random.Range (0, 2);
		if (half == 0) {
			Instantiate (shot, shotSpawn.position, Quaternion.identity);
			Instantiate (shot, shotSpawn3.position, Quaternion.identity);
			Instantiate (shot, shotSpawn5.position, Quaternion.identity);
		} else {
			Instantiate (shot, shotSpawn2.position, Quaternion.identity);
			Instantiate (shot, shotSpawn4.position, Quaternion.identity);
			Instantiate (shot, shotSpawn6.position, Quaternion.identity);
		}
	}
	
	IEnumerator Evade()
	{
		yield return new WaitForSeconds (Random.Range (startWait.x, startWait.y));
		
		while (true) {
			if(!yManeuver){
				targetManeuver = Random.Range (0, dodge) * -Mathf.Sign (transform.position.x);
				DarkTonic.MasterAudio.MasterAudio.PlaySound("DroneBoss1");
				yield return new WaitForSeconds (Random.Range (maneuverTime.x, maneuverTime.y));
				targetManeuver = 0;
				yield return new WaitForSeconds (Random.Range (maneuverWait.x, maneuverWait.y));
			}else{
				// The entry phase lasts startWait plus these 10 s, since FixedUpdate runs it from
				// Start onward.
				yield return new WaitForSeconds (10f);
				yManeuver=false;
			}			
		}
	}
	
	void FixedUpdate ()
	{
		if(!yManeuver){
			// Time.deltaTime in FixedUpdate is the fixed step. With smoothing 5 and a 0.02 s step,
			// x speed changes by at most 0.1 per step, so reaching a target of 3 from rest takes
			// 30 steps.
			float newManeuver = Mathf.MoveTowards (GetComponent<Rigidbody>().velocity.x, targetManeuver, smoothing * Time.deltaTime);
			GetComponent<Rigidbody>().velocity = new Vector3 (newManeuver, 0.0f, 0.0f);
			
			GetComponent<Rigidbody>().position = new Vector3 (
				Mathf.Clamp (GetComponent<Rigidbody>().position.x, boundary.xMin, boundary.xMax), 
				0.0f, 
				Mathf.Clamp (GetComponent<Rigidbody>().position.z, boundary.zMin, boundary.zMax)
				);
		}else if(yManeuver){		
			float newZManeuver = Mathf.MoveTowards (GetComponent<Rigidbody>().velocity.z, -1, smoothing * Time.deltaTime);
			GetComponent<Rigidbody>().velocity = new Vector3 (0.0f, 0.0f, newZManeuver);			
			GetComponent<Rigidbody>().position = new Vector3 (
				0.0f, 
				0.0f, 
			Mathf.Clamp (GetComponent<Rigidbody>().position.z, boundary.zMin, boundary.zMax)
				);
		}
	}
}
