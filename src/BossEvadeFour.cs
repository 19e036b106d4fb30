/*
 * Runs one phase of a boss whose hit points are kept in GameControl, so they carry over between
 * phases. Start reads the HP through GetLeviHP, schedules Fire on a repeating timer and starts
 * Evade, which sets the shared yManeuver and targetManeuver fields that FixedUpdate turns into
 * Rigidbody motion. After a 9 s entry the boss dodges sideways while moving at currentSpeed along
 * z. Once it passes z = -13 it writes its HP back and spawns the next phase; if trigger hits bring
 * HP to zero first, it pays out and explodes instead.
 */
using UnityEngine;
using System.Collections;

public class BossEvadeFour: MonoBehaviour{
	
	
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
	/// <summary>
	/// Guards the kill payout; cleared both on death and on handing over to the next phase.
	/// </summary>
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
		yManeuver =true;
		
		var controlObject = GameObject.FindWithTag("GameController");
		if (controlObject != null)
		{
			myControl = controlObject.GetComponent<GameControl>();
		}
		// Needs an object tagged GameController that carries a GameControl component before this
		// runs.
		myHitpoints = myControl.GetLeviHP();
		
		InvokeRepeating ("Fire", delay, fireRate);
		StartCoroutine (Evade ());
	}
	
	void Fire (){
		
		// Random.Range with ints excludes 4, so half is 0 to 3. Three times in four this fires a
		// three-shot spread from shotSpawn1; otherwise it fires twelve shots, a left and a right
		// from each of spawns 2 to 7.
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
			// While dodging, the boss also moves along z at currentSpeed; only x is eased toward
			// targetManeuver.
			GetComponent<Rigidbody>().velocity = new Vector3 (newManeuver, 0.0f, currentSpeed);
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
		// This reads the already clamped position, so the handoff can only happen if boundary.zMin
		// is below -13. The next phase is spawned at z = -11 and inherits the HP left at that
		// moment.
		if (GetComponent<Rigidbody>().position.z < -13) {
				checkHP = false;
				myControl.SetLeviHP (myHitpoints);
				Vector3 spawnPosition = new Vector3 (0, 0, -11);	
				Instantiate (phaseTwo, spawnPosition, phaseTwo.transform.rotation);
				Destroy(gameObject);
			}
		
	}

	void OnTriggerEnter (Collider other)
	{
		// Pickups, other enemies, enemy bolts and the boundary deal no damage. Tags in neither
		// list also deal none but still reach the kill check.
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
			// With 100 HP, ten Bolt hits or four Missile hits (4 × 32 = 128) end the boss.
			myHitpoints-=32;
		}
		if (other.tag == "SupMissile") {
			myHitpoints-=58;
		}
		if (other.tag == "Cannon") {
			myHitpoints-=5;
		}
		if (other.tag == "SupCannon") {
			myHitpoints-=15;
		}

		// HP may drop below zero; clearing checkHP makes the kill run once, though the object is only
		// destroyed at the end of the frame.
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
