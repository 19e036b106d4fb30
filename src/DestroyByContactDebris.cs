using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Debris hazard. Weapon and contact hits lower its hit points. At zero or below it scores,
/// explodes and spawns a random set of prefabs from SpawnThis. A smart bomb removes it for half its
/// value.
/// </summary>
public class DestroyByContactDebris : MonoBehaviour
{
	public int hitpoints;           // Starting hit points
	public int bonus;				// Starting bonus points

	private int myHitpoints;        // Local value of hit points
	private int myValue;			// Local value of score points

	public GameObject explosion;	// Explosion game object
	public GameObject playerExplosion;// Player Explosion game object
	public GameObject hit;          // Hit game object
	public GameObject blowShield;   // Shield blow up game object
	public GameObject blowDrone;    // Drone blow up game object
    public GameObject blowMiss;     // Missile hit game object
	public GameObject blowLife;     // Life lost game object
    
    public GameObject[] SpawnThis;  //Game objecs to be spawned on kill
    public int SpawnNum;            //max game objects to be spawn

	private GameControl myControl;	

	private bool gameOver;			// Local flag for game over
	private bool killed;			// Local flag for a kill already paid, as Destroy waits for the frame's end

	void Start()
	{
		gameOver = false;           // Initialize game over flag
		
		// Set hit points and value
		myHitpoints = hitpoints;
		// Kill value is the starting hit points plus the bonus. For example, 40 hit points and a
		// bonus of 10 give 50.
		myValue = hitpoints + bonus;

		// Load the Game Control
		GameObject controlObject = GameObject.FindWithTag("GameController");
		
		if (controlObject != null)
		{
			// myControl stays null if no object is tagged GameController, and Update and
			// OnTriggerEnter call it without checking.
			myControl = controlObject.GetComponent <GameControl>();
		}

	}

	/// <summary>
	/// Polled every frame while the smart bomb flag is set. Destroy takes effect at the end of the
	/// frame, so the half score is added once per hazard.
	/// </summary>
	void Update()
	{

		// Blow it up if smart bomb
		if (myControl.GetSmartBomb() && !killed)
		{
			// Add points if game not over
			if (!gameOver)
			{
				// Add the value of this hazzard
				myControl.AddScore (myValue/2);//Only gives half score because of smartbomb

			}

			// Explode it
			Instantiate(explosion, transform.position, transform.rotation);

			// Destroy it
			Destroy(gameObject);



		}

	}


	/// <summary>
	/// The tag checks are independent ifs, not else-ifs. Damage from the matching branch is applied
	/// first, then the hit point check at the end decides the kill.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
        //Ignore collider with this objects
        if ((other.tag == "Boundary") || (other.tag == "Enemy") || (other.tag == "PowerUp") || (other.tag == "WepUp") || (other.tag == "SheUp") || (other.tag == "LasUp") || (other.tag == "MisUp") || (other.tag == "DroneUp") || (other.tag == "EBolt") || (other.tag == "Bonus") || (other.tag == "ExpUp") || (other.tag == "SmartBomb") || (other.tag == "OrbUp") || (other.tag == "EBeam1") || (other.tag == "EBeam2") || (other.tag == "EBeam3") || (other.tag == "EBeam4"))
        {
            // Other hazards, enemy fire, pickups and the boundary pass through without damage or
            // score.
            return;
        }

        //Check for orb lands on this object
        if (other.tag == "Orb")
        {
            // Contact with the orb, shield, a drone or the player costs the hazard 500 hit points.
            // That kills anything that starts at 500 or less.
            myControl.BlowOrb();

            //Spawn a blow up of the orb
            Instantiate(blowDrone, other.transform.position, other.transform.rotation);

            //Find and destroy the orb
            Destroy(other.gameObject);

            //Take 500 points off
            myHitpoints -= 500;

        }

        //Check for god shield lands on this object
        if (other.tag == "Shield")
        {
            myControl.SetIsShield(0);

            //Spawn a blow up of the shield
            Instantiate(blowShield, other.transform.position, other.transform.rotation);

            //Find and destroy the shield
            Destroy(other.gameObject);

            //Take 500 points off
            myHitpoints -= 500;

        }

        //Check for side drone lands on this object
        if (other.tag == "LeftDrone")
        {
            myControl.SetIsLeftDrone (0);

            // The left drone's blow-up is drawn 1.6 units further left on x than its transform,
            // and the right drone's 1.6 units further right.
            Vector3 myPos = new Vector3(other.transform.position.x-1.6f,other.transform.position.y, other.transform.position.z);
            //Spawn a blow up of the drone
            Instantiate(blowDrone, myPos , other.transform.rotation);

            //Find and destroy the drone
            Destroy(other.gameObject);

            //Take 500 points off
            myHitpoints -= 500;

        }

        //Check for side drone lands on this object
        if (other.tag == "RightDrone")
        {
            myControl.SetIsRightDrone (0);

            Vector3 myPos = new Vector3(other.transform.position.x+1.6f,other.transform.position.y, other.transform.position.z);
            //Spawn a blow up of the drone
            Instantiate(blowDrone, myPos , other.transform.rotation);

            //Find and destroy the drone
            Destroy(other.gameObject);

            //Take 500 points off
            myHitpoints -= 500;

        }

        //Check for player lands on this object
        if (other.tag == "Player1")
        {
            // While slow time is on, the player loses no life and only a drone-style blow-up is
            // shown. The hazard still takes 500.
            if (!myControl.GetSlowTime())
            {
                // Check to see if final life
                if (myControl.GetNumLives() <= 0)
                {
                    // Spawn the player explosion
                    Instantiate(playerExplosion, other.transform.position, other.transform.rotation);

                    // Turn it off
                    myControl.MyGameOver();

                    // Game over
                    gameOver = true;

                    // Destroy Player
                    Destroy(other.gameObject);
                }
                else
                {
                    // Lose a life
                    myControl.LoseLife();

                    //Spawn a blow up for the lost life
                    Instantiate(blowLife, other.transform.position, other.transform.rotation);
				}

			}
            else
            {
                //Spawn a blow up of the drone
                Instantiate(blowDrone, other.transform.position, other.transform.rotation);
			}

			//Take 500 points off
			myHitpoints -= 500;

		}

        //Check for bolt hits this object
        if (other.tag == "Bolt")
		{
			// Explode it
			Instantiate(hit,other.gameObject.transform.position, transform.rotation);

			// Destroy the bolt
			Destroy(other.gameObject);

			// Take off 10 Hit Points
			myHitpoints -= 10;
		}

        //Check for super bolt hits this object
        if (other.tag == "SupBolt")
        {
            // Explode it
            Instantiate(hit, other.gameObject.transform.position, transform.rotation);

            // Destroy the bolt
            Destroy(other.gameObject);

            // Take off 20 Hit Points
            myHitpoints -= 20;
        }

        //Check for missile hits this object
        if (other.tag == "Missile")
        {
            // Explode it
            Instantiate(blowMiss, other.gameObject.transform.position, transform.rotation);

            // Destroy the missile
            Destroy(other.gameObject);

            // Take off 32 Hit Points
            myHitpoints -= 32;
        }

        //Check for super missile hits this object
        if (other.tag == "SupMissile")
        {
            // Explode it
            Instantiate(blowMiss, other.gameObject.transform.position, transform.rotation);
            // A super missile shows two missile blow-ups at the same spot and deals 58, against 32
            // for a plain missile.
            Instantiate(blowMiss, other.gameObject.transform.position, transform.rotation);

            // Destroy the missile
            Destroy(other.gameObject);

            // Take off 58 Hit Points
            myHitpoints -= 58;
        }

        //Check for Cannon hits this object
        if (other.tag == "Cannon")
        {
            // Explode it
            Instantiate(hit, other.gameObject.transform.position, transform.rotation);

            // Destroy the cannon shot
            Destroy(other.gameObject);

            // Take off 5 Hit Points
            myHitpoints -= 5;
        }

        //Check for super cannon hits this object
        if (other.tag == "SupCannon")
        {
            // Explode it
            Instantiate(hit, other.gameObject.transform.position, transform.rotation);

            // Destroy the cannon shot
            Destroy(other.gameObject);

            // Take off 15 Hit Points
            myHitpoints -= 15;
        }


        // Kill it if out of hit points
        if (myHitpoints <= 0 && !killed)
		{
			killed = true;
			// Add points if game not over
			if (!gameOver)
			{
				// Add the value of this hazzard
				myControl.AddScore (myValue);

			    // Add to target counter
				myControl.TargetCounter();

			}
			
			// Explode it
			Instantiate (explosion, transform.position, transform.rotation);

            //Check if a random number of things is to be spawned
            if (SpawnNum>3)
            {
            //Random number of things based on SpawnNum
            for(int n=Random.Range (0, SpawnNum);n<=SpawnNum;n++){
                //Random Choice of thing to spawn
                GameObject thisSpawn = SpawnThis[Random.Range (0, SpawnThis.Length)];
                // The start is drawn by Random.Range(0, SpawnNum), with the top value excluded,
                // and the loop runs to SpawnNum inclusive. That spawns between 2 and SpawnNum+1
                // objects. For example, SpawnNum 5 spawns 2 to 6. SpawnThis must hold at least one
                // prefab.
                Instantiate(thisSpawn, transform.position, transform.rotation);
                }
            }
            else
            {
                    // With SpawnNum of 3 or less the count is fixed at SpawnNum+1, so 0 still
                    // spawns one object. A negative value spawns none.
                    for(int n=0;n<=SpawnNum;n++)
                    {
                    //Random Choice of thing to spawn
                    GameObject thisSpawn = SpawnThis[Random.Range (0, SpawnThis.Length)];
                    Instantiate(thisSpawn, transform.position, transform.rotation);
                    }
            }	
			// Destroy it
			Destroy(gameObject);
		}

	}

}
