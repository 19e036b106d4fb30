/*
 * Drives a boss that eases down the z axis on entry, then dodges side to side, while firing a
 * three-step beam cycle from three spawn points. Start schedules Fire on a repeating timer and
 * starts the Evade coroutine. Evade only sets the shared yManeuver flag and targetManeuver, and
 * FixedUpdate turns those two fields into Rigidbody velocity and a clamped position each physics
 * step. Fire keeps its place in the cycle in half, so each call runs the next step.
 */
using UnityEngine;
using System.Collections;



public class BossEvadeFive: MonoBehaviour{
	
	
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
	private int myHitpoints;
	public GameObject shot;
	public GameObject shotleft;
	public GameObject shotright;
	public Transform shotSpawn;
	public Transform shotSpawn2;
	public Transform shotSpawn3;
	public GameObject muzz1;
	public GameObject muzz2;
	public GameObject muzz3;

	public float fireRate;
	public float delay;
	public GameObject blowGuns;
	public GameObject phaseTwo;
	/// <summary>
	/// Step of the Fire cycle: 0 shows muzzle effects, 1 fires the beams, 2 clears them and sets it
	/// back to 0.
	/// </summary>
	private int half;	
	
	
	void Start (){
		yManeuver =true;
		half=0;
		InvokeRepeating ("Fire", delay, fireRate);
		StartCoroutine (Evade ());
	}
	
	void Fire (){
		switch(half){			
		case 0:
		default:
			// Muzzle effects are parented to each spawn point's parent so they move with the boss
			// until the next call destroys one object tagged Muzz1, Muzz2 and Muzz3 each.
			GameObject clone2 = Instantiate(muzz1, shotSpawn.position, Quaternion.identity) as GameObject;
			clone2.transform.parent = shotSpawn.parent.transform;
			GameObject clone3 = Instantiate(muzz2, shotSpawn2.position, Quaternion.identity) as GameObject;
			clone3.transform.parent = shotSpawn2.parent.transform;
			GameObject clone6 = Instantiate(muzz3, shotSpawn3.position, Quaternion.identity) as GameObject;
			clone6.transform.parent = shotSpawn3.parent.transform;
			half++;
			break;
		case 1:
			Destroy(GameObject.FindWithTag("Muzz1"));
			Destroy(GameObject.FindWithTag("Muzz2"));
			Destroy(GameObject.FindWithTag("Muzz3"));		
			GameObject clone = Instantiate(shot, shotSpawn.position, shotSpawn.parent.rotation) as GameObject;
			clone.transform.parent = shotSpawn.parent.transform;
			
			Quaternion tmpRotation2 = shotSpawn2.parent.rotation;
			// The side beams take the parent's rotation turned 240 and 120 degrees about y, so the
			// three beams fan out, and being parented they turn and move with the boss.
			tmpRotation2 *= Quaternion.Euler (0,240,0);
			GameObject clone4 = Instantiate(shotleft, shotSpawn2.position, tmpRotation2) as GameObject;
			clone4.transform.parent = shotSpawn2.parent.transform;		
			Quaternion tmpRotation3 = shotSpawn3.parent.rotation;
			tmpRotation3 *= Quaternion.Euler (0,120,0);
			GameObject clone7 = Instantiate(shotright, shotSpawn3.position, tmpRotation3) as GameObject;
			clone7.transform.parent = shotSpawn3.parent.transform;		
			half++;
			break;
		case 2:
			DarkTonic.MasterAudio.MasterAudio.StopAllOfSound("DoomBeam");
			Destroy(GameObject.FindWithTag("EBeam1"));
			Destroy(GameObject.FindWithTag("EBeam2"));
			Destroy(GameObject.FindWithTag("EBeam3"));		
			// With delay 1 and fireRate 2, muzzles appear at 1 s, beams at 3 s, beams are cleared
			// at 5 s, and the cycle starts again at 7 s.
			half=0;
			break;
		case 3:
			half=0;
			break;
		}
	}
	
	IEnumerator Evade()
	{
		yield return new WaitForSeconds (Random.Range (startWait.x, startWait.y));
		
		while (true) {
			if(!yManeuver){
				// Mathf.Sign gives the side the boss is on, so the dodge heads back toward or past
				// x = 0; at exactly x = 0 Sign returns 1 and the dodge goes negative.
				targetManeuver = Random.Range (0, dodge) * -Mathf.Sign (transform.position.x);
				yield return new WaitForSeconds (Random.Range (maneuverTime.x, maneuverTime.y));
				targetManeuver = 0;
				yield return new WaitForSeconds (Random.Range (maneuverWait.x, maneuverWait.y));
			}else{
				// FixedUpdate already runs the entry branch from Start, so the entry lasts the
				// startWait delay plus these 4 s.
				yield return new WaitForSeconds (4f);
				yManeuver=false;
			}			
		}
	}
	
	void FixedUpdate ()
	{
		if(!yManeuver){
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
