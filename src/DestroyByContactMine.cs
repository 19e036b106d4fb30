using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mine hazard. It takes damage like debris. On death it adds score and counts toward the target
/// and mine counters, then bursts into eight fixed parts.
/// </summary>
public class DestroyByContactMine : MonoBehaviour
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
		// Value is starting hit points plus bonus. For example, 60 + 20 gives 80 on a kill, or 40
		// from a smart bomb.
		myValue = hitpoints + bonus;

		// Load the Game Control
		GameObject controlObject = GameObject.FindWithTag("GameController");
		
		if (controlObject != null)
		{
			// myControl is used later without a null check, so a GameController-tagged object must
			// exist before this mine starts.
			myControl = controlObject.GetComponent <GameControl>();
		}
		else
		{
			Debug.Log ("Cannot find 'Game Control'");
		}

	}

	/// <summary>
	/// Each frame with the smart bomb active the mine is destroyed at half value. The eight parts
	/// are not spawned on this path.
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
	/// Several branches may in principle match in sequence, but tags are unique per object, so only
	/// one damage amount applies per contact.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
        //Ignore collider with this objects
        if ((other.tag == "Boundary") || (other.tag == "Enemy") || (other.tag == "PowerUp") || (other.tag == "WepUp") || (other.tag == "SheUp") || (other.tag == "LasUp") || (other.tag == "MisUp") || (other.tag == "DroneUp") || (other.tag == "EBolt") || (other.tag == "Bonus") || (other.tag == "ExpUp") || (other.tag == "SmartBomb") || (other.tag == "OrbUp") || (other.tag == "EBeam1") || (other.tag == "EBeam2") || (other.tag == "EBeam3") || (other.tag == "EBeam4"))
        {
            // These tags never damage the mine.
            return;
        }

        //Check for orb lands on this object
        if (other.tag == "Orb")
        {
            // The orb, shield, drones and player each strip 500 hit points on contact.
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

            // The drone blow-ups are shifted 1.6 units on x, left for the left drone and right for
            // the right drone.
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
            // With slow time on, no life is lost and a drone blow-up is shown instead. The mine
            // still takes 500.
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
            // A super missile doubles the blow-up effect and deals 58 hit points.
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

                // Add to mines counter
                myControl.MinesCounter();

			}
			
			// Explode it
			Instantiate (explosion, transform.position, transform.rotation);

            //spawn all 8 mine parts
            Instantiate(SpawnThis[0], transform.position, SpawnThis[0].transform.rotation);
            // Parts 0 to 7 each spawn with their prefab's own rotation, not the mine's, so
            // SpawnThis must have at least 8 entries. SpawnNum is not used here.
            Instantiate(SpawnThis[1], transform.position, SpawnThis[1].transform.rotation);
            Instantiate(SpawnThis[2], transform.position, SpawnThis[2].transform.rotation);
            Instantiate(SpawnThis[3], transform.position, SpawnThis[3].transform.rotation);
            Instantiate(SpawnThis[4], transform.position, SpawnThis[4].transform.rotation);
            Instantiate(SpawnThis[5], transform.position, SpawnThis[5].transform.rotation);
            Instantiate(SpawnThis[6], transform.position, SpawnThis[6].transform.rotation);
            Instantiate(SpawnThis[7], transform.position, SpawnThis[7].transform.rotation);

			// Destroy it
			Destroy(gameObject);
		}

	}

}
