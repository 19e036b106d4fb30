/*
 * Runs a boss phase that enters by easing up the z axis toward speed +1, then dodges sideways
 * while moving along z at currentSpeed. Its hit points come from GameControl.GetLeviHP and go back
 * through SetLeviHP when it crosses z = 25. There it spawns phaseTwo at z = 23 and removes itself,
 * so damage carries over between phases. Start schedules Fire on a timer and starts Evade, which
 * sets yManeuver and targetManeuver for FixedUpdate to apply to the Rigidbody; OnTriggerEnter
 * subtracts damage by tag and pays out the kill.
 */
using UnityEngine;
using System.Collections;

public class BossEvadeFourPhase: MonoBehaviour{
	
	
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
	private bool checkHP;
	public GameObject shot;
	public GameObject shotleft;
	public GameObject shotright;
	public Transform shotSpawn1;
	public Transform shotSpawn2;
	public Transform shotSpawn3;
	public Transform shotSpawn4;
	public Transform shotSpawn5;
	public Transform shotSpawn6;
	public Transform shotSpawn7;
	public float fireRate;
	public float delay;
	public GameObject blowShip;
	public GameObject phaseTwo;
	private int half;	
	private int halfbeam;	
	private GameControl myControl;
	
	void Start (){
		halfbeam=0;
		half=0;
		checkHP = true;
		// FixedUpdate takes the entry branch from the first step; Evade clears this after
		// startWait plus 9 s.
		yManeuver =true;
		
		var controlObject = GameObject.FindWithTag("GameController");
		if (controlObject != null)
		{
			myControl = controlObject.GetComponent<GameControl>();
		}
		// Requires a GameControl on an object tagged GameController. HP starts from the shared
		// value, so damage taken in an earlier phase stays taken.
		myHitpoints = myControl.GetLeviHP();
		
		InvokeRepeating ("Fire", delay, fireRate);
		StartCoroutine (Evade ());
	}
	
	void Fire (){
		
		// Values 0 to 2 fire the three-shot spread from shotSpawn1; value 3, a one-in-four chance,
		// fires the twelve-shot burst from spawns 2 to 7.
		half = Random.Range (0, 4);
		if (half < 3) {
			Instantiate (shot, shotSpawn1.position, Quaternion.identity);
			Instantiate (shotleft, shotSpawn1.position, Quaternion.identity);
			Instantiate (shotright, shotSpawn1.position, Quaternion.identity);
		} else {
			Instantiate (shotleft, shotSpawn2.position, Quaternion.identity);
			Instantiate (shotleft, shotSpawn3.position, Quaternion.identity);
			Instantiate (shotright, shotSpawn2.position, Quaternion.identity);
			Instantiate (shotright, shotSpawn3.position, Quaternion.identity);
			Instantiate (shotleft, shotSpawn4.position, Quaternion.identity);
			Instantiate (shotleft, shotSpawn5.position, Quaternion.identity);
			Instantiate (shotright, shotSpawn4.position, Quaternion.identity);
			Instantiate (shotright, shotSpawn5.position, Quaternion.identity);	
			Instantiate (shotleft, shotSpawn7.position, Quaternion.identity);
			Instantiate (shotleft, shotSpawn6.position, Quaternion.identity);
			Instantiate (shotright, shotSpawn7.position, Quaternion.identity);
			Instantiate (shotright, shotSpawn6.position, Quaternion.identity);
			
		}
	}
	
	IEnumerator Evade()
	{
		yield return new WaitForSeconds (Random.Range (startWait.x, startWait.y));
		
		while (true) {
			if(!yManeuver){
				// Dodges head away from the side the boss is on: at x = 3 the target lies between
				// 0 and -dodge.
				targetManeuver = Random.Range (0, dodge) * -Mathf.Sign (transform.position.x);
				DarkTonic.MasterAudio.MasterAudio.PlaySound("Growl2");
				yield return new WaitForSeconds (Random.Range (maneuverTime.x, maneuverTime.y));
				targetManeuver = 0;
				yield return new WaitForSeconds (Random.Range (maneuverWait.x, maneuverWait.y));
			}else{
				yield return new WaitForSeconds (9f);
				yManeuver=false;
			}			
		}
	}
	
	void FixedUpdate ()
	{		
		if(!yManeuver){
			float newManeuver = Mathf.MoveTowards (GetComponent<Rigidbody>().velocity.x, targetManeuver, smoothing * Time.deltaTime);
			GetComponent<Rigidbody>().velocity = new Vector3 (newManeuver, 0.0f, currentSpeed);
			GetComponent<Rigidbody>().position = new Vector3 (
				Mathf.Clamp (GetComponent<Rigidbody>().position.x, boundary.xMin, boundary.xMax), 
				0.0f, 
				Mathf.Clamp (GetComponent<Rigidbody>().position.z, boundary.zMin, boundary.zMax)
				);
		}else if(yManeuver){
			
			// Eases z speed toward +1, so during entry the boss climbs toward the z = 25 exit.
			float newZManeuver = Mathf.MoveTowards (GetComponent<Rigidbody>().velocity.z, 1, smoothing * Time.deltaTime);
			GetComponent<Rigidbody>().velocity = new Vector3 (0.0f, 0.0f, newZManeuver);
			
			GetComponent<Rigidbody>().position = new Vector3 (
				0.0f, 
				0.0f, 
				Mathf.Clamp (GetComponent<Rigidbody>().position.z, boundary.zMin, boundary.zMax)
				);
		}
		// Checked after clamping, so boundary.zMax must exceed 25 for the handoff to happen.
		// Clearing checkHP keeps any later hit on this object from paying the kill.
		if (GetComponent<Rigidbody>().position.z > 25) {
			checkHP = false;
			myControl.SetLeviHP (myHitpoints);
			Vector3 spawnPosition = new Vector3 (0, 0, 23);	
			Instantiate (phaseTwo, spawnPosition, phaseTwo.transform.rotation);
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		// Hits from these tags are ignored outright; any other unlisted tag subtracts nothing but
		// still runs the kill check.
		if (other.tag == "Boundary" || other.tag == "Enemy" || other.tag == "PowerUp" || other.tag == "WepUp" || other.tag == "SheUp" || other.tag == "LasUp" || other.tag == "MisUp" || other.tag == "DroneUp" || other.tag == "EBolt" || other.tag == "Bonus" || other.tag == "ExpUp" || other.tag == "SmartBomb" || other.tag == "OrbUp"){
			return;
		}
		if (other.tag == "Bolt") {
			myHitpoints-=10;
		}
		if (other.tag == "SupBolt") {
			myHitpoints-=20;
		}
		if (other.tag == "Missile") {
			myHitpoints-=32;
		}
		if (other.tag == "SupMissile") {
			// A SupMissile does 58, so 200 HP takes four of them (232) or twenty Bolts.
			myHitpoints-=58;
		}
		if (other.tag == "Cannon") {
			myHitpoints-=5;
		}
		if (other.tag == "SupCannon") {
			myHitpoints-=15;
		}
		
		// The kill pays 25000 and bumps the boss counters once: checkHP is cleared before the
		// object is destroyed at the end of the frame.
		if (myHitpoints<=0 && checkHP)
		{
			checkHP = false;
			myControl.AddScore(25000);
			myControl.BigBoss();
			myControl.TargetCounter();
			myControl.VorCounter();
			Instantiate(blowShip, transform.position, transform.rotation);
			Destroy(gameObject);
		}
		
	}
	
}
