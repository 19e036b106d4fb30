/*
 * Gives an enemy hit points and handles its death. Start copies hitpoints and sets the kill value
 * to hitpoints plus bonus. OnTriggerEnter subtracts damage by the colliding tag, also destroying
 * player orbs, shields and drones and clearing their GameControl flags. At 0 or below it scores,
 * explodes, spawns SpawnThis copies and destroys itself, and Update kills it for half value while
 * GameControl reports a smart bomb.
 */
using UnityEngine;

public class SporeDestroyByContact : MonoBehaviour
{
	public GameObject explosion;
	public GameObject playerExplosion;
	public GameObject hit;
	public GameObject blowShield;
	public GameObject blowDrone;
	public GameObject blowMiss;
	public GameObject blowLife;
	public GameObject SpawnThis;
	
	/// <summary>
	/// Starting health, which with bonus sets the score: 40 and 10 give 50 on a kill and 25 by
	/// smart bomb.
	/// </summary>
	public int hitpoints;
	public int bonus;
	public int SpawnNum;
	
	private int myHitpoints;
	private int myValue;
	private GameControl myControl;
	
	/// <summary>
	/// Set only when this enemy ends the game by destroying the ship; it stops both kill paths from
	/// adding score.
	/// </summary>
	private bool gameOver;
	// Set once the kill is paid, as Destroy waits for the end of the frame.
	private bool killed;
	
	void Start()
	{
		gameOver = false;
		
		myHitpoints = hitpoints;
		
		myValue = hitpoints + bonus;
		
		GameObject gameControlObject = GameObject.FindWithTag ("GameController");
		if (gameControlObject != null) 
		{
			myControl = gameControlObject.GetComponent <GameControl>();
		}
		if (gameControlObject == null) 
		{
			Debug.Log("Cannot find 'Game Control'");
		}
	}
	
	void Update ()
	{
		if (myControl.GetSmartBomb () && !killed) 
		{
			if (!gameOver)
			{
				// Integer half, so a value of 51 scores 25.
				myControl.AddScore (myValue / 2);
			}

			Instantiate(explosion, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Pickups, other enemies, enemy shots and the boundary pass through without damage.
		if (other.tag == "Boundary" || 
		    other.tag == "Enemy" || 
		    other.tag == "PowerUp" ||
		    other.tag == "WepUp" ||
		    other.tag == "SheUp" ||
		    other.tag == "LasUp" ||
		    other.tag == "MisUp" ||
		    other.tag == "DroneUp" ||
		    other.tag == "EBolt" ||
		    other.tag == "Bonus" ||
		    other.tag == "ExpUp" ||
		    other.tag == "SmartBomb" ||
			other.tag == "OrbUp" ||
		    other.tag == "EBeam1" ||
		    other.tag == "EBeam2" ||
		    other.tag == "EBeam3" ||
		    other.tag == "EBeam4")
		{//ignore
		}
		else if(other.tag == "Orb")
		{
			myControl.BlowOrb ();
			
			Instantiate(blowDrone, other.transform.position, other.transform.rotation);
			
			Destroy(other.gameObject);
			// Contact with an orb, shield, drone or the ship costs 500 hit points.
			myHitpoints -= 500;
		}
		else if (other.tag == "Shield") 
		{
			myControl.SetIsShield (0);
			
			Instantiate(blowShield, other.transform.position, other.transform.rotation);
			
			Destroy(other.gameObject);
			myHitpoints -= 500;
		}
		else if (other.tag == "LeftDrone") 
		{
			myControl.SetIsLeftDrone (0);
			
			// Drone explosions are offset 1.6 units outward on x, left here and right below.
			Vector3 explosionPos = new Vector3(other.transform.position.x-1.6f, other.transform.position.y, other.transform.position.z);
			Instantiate(blowDrone, explosionPos, other.transform.rotation);
			
			Destroy(other.gameObject);
			myHitpoints -= 500;
		}
		else if (other.tag == "RightDrone") 
		{
			myControl.SetIsRightDrone (0);
			Vector3 explosionPos = new Vector3(other.transform.position.x+1.6f, other.transform.position.y, other.transform.position.z);
			Instantiate(blowDrone, explosionPos, other.transform.rotation);
			
			Destroy(other.gameObject);
			myHitpoints -= 500;
		}
		else if (other.tag == "Player1") 
		{
			// During slow time the ship is unharmed and only a drone explosion plays; either way
			// this enemy takes 500 damage.
			if (!myControl.GetSlowTime ()) 
			{
				if (myControl.GetNumLives () <= 0) {
					Instantiate (playerExplosion, other.transform.position, other.transform.rotation);
					
					myControl.MyGameOver ();
					gameOver = true;
					Destroy (other.gameObject);
				} 
				else {
					myControl.LoseLife ();
					
					Instantiate (blowLife, other.transform.position, other.transform.rotation);
					
				}
			}
			else
			{
				Instantiate(blowDrone, other.transform.position, other.transform.rotation);
			}
			myHitpoints -= 500;
			
		}
		else if (other.tag == "Bolt") 
		{
			Instantiate(hit, other.gameObject.transform.position, transform.rotation);
			
			Destroy(other.gameObject);
			// Per-shot damage: bolt 10, super bolt 20, missile 32, super missile 58, cannon 5,
			// super cannon 15.
			myHitpoints -= 10;
		}
		else if (other.tag == "SupBolt") 
		{
			Instantiate(hit, other.gameObject.transform.position, transform.rotation);
			
			Destroy(other.gameObject);
			myHitpoints -= 20;
		}
		else if (other.tag == "Missile") 
		{
			Instantiate(blowMiss, other.gameObject.transform.position, transform.rotation);
			
			Destroy(other.gameObject);
			myHitpoints -= 32;
		}
		else if (other.tag == "SupMissile") 
		{
			Instantiate(blowMiss, other.gameObject.transform.position, transform.rotation);
			Instantiate(blowMiss, other.gameObject.transform.position, transform.rotation);
			
			Destroy(other.gameObject);
			myHitpoints -= 58;
		}
		else if (other.tag == "Cannon") 
		{
			Instantiate(hit, other.gameObject.transform.position, transform.rotation);
			
			Destroy(other.gameObject);
			myHitpoints -= 5;
		}
		else if (other.tag == "SupCannon") 
		{
			Instantiate(hit, other.gameObject.transform.position, transform.rotation);
			
			Destroy(other.gameObject);
			myHitpoints -= 15;
		}
		
		// Checked after every trigger, ignored tags included, so the death runs once whatever hit
		// lowered the points.
		if (myHitpoints <= 0 && !killed) 
		{
			killed = true;
			if (!gameOver)
			{
				myControl.AddScore (myValue);
				myControl.TargetCounter ();
				myControl.VorCounter ();
			}
			Instantiate(explosion, transform.position, transform.rotation);
			
			// Above 3 it spawns 2 to SpawnNum + 1 copies, since integer Random.Range excludes its
			// maximum: SpawnNum 5 starts at 0 to 4, giving 6 down to 2. Otherwise it spawns
			// exactly SpawnNum + 1, so 0 gives one.
			if(SpawnNum > 3)
			{
				for(int i = Random.Range(0, SpawnNum); i <= SpawnNum; i++)
				{
					Instantiate(SpawnThis, transform.position, transform.rotation);
				}
			}
			else
			{
				for(int i = 0; i <= SpawnNum; i++)
				{
					Instantiate(SpawnThis, transform.position, transform.rotation);
				}
			}
			Destroy (gameObject);
		}
	}
}
