using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// EMP mine. It scores and takes hits like debris. On death it also spawns a shock wave and removes
/// the player's shield and one orb, wherever they are.
/// </summary>
public class DestroyByContactEMP : MonoBehaviour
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
	public GameObject blowMiss;      // Missile hit game object
	public GameObject blowLife;     // Life lost game object
    public GameObject myWave;       // EMP expanding shock wave on destroy

	private GameControl myControl;	

	private bool gameOver;			// Local flag for game over
	private bool killed;			// Local flag for a kill already paid, as Destroy waits for the frame's end

	void Start()
	{
		gameOver = false;           // Initialize game over flag
		
		// Set hit points and value
		myHitpoints = hitpoints;
		// Kill value is hitpoints + bonus. A smart bomb pays half with integer division, so a
		// value of 51 pays 25.
		myValue = hitpoints + bonus;

		// Load the Game Control
		GameObject controlObject = GameObject.FindWithTag("GameController");
		
		if (controlObject != null)
		{
			// If this lookup fails, only the log below records it. Later calls on myControl still
			// assume it was found.
			myControl = controlObject.GetComponent <GameControl>();
		}
		else
		{
			Debug.Log ("Cannot find 'Game Control'");
		}

	}

	/// <summary>
	/// Runs each frame. While the smart bomb flag is set the mine is removed without the shock
	/// wave, and the shield and orb are left alone.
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
	/// Each tag is tested separately, and the kill check at the bottom runs after whichever damage
	/// branch matched.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
        //Ignore collider with this objects
        if ((other.tag == "Boundary") || (other.tag == "Enemy") || (other.tag == "PowerUp") || (other.tag == "WepUp") || (other.tag == "SheUp") || (other.tag == "LasUp") || (other.tag == "MisUp") || (other.tag == "DroneUp") || (other.tag == "EBolt") || (other.tag == "Bonus") || (other.tag == "ExpUp") || (other.tag == "SmartBomb") || (other.tag == "OrbUp") || (other.tag == "EBeam1") || (other.tag == "EBeam2") || (other.tag == "EBeam3") || (other.tag == "EBeam4"))
        {
            // Pickups, enemy shots, other enemies and the boundary are ignored entirely.
            return;
        }

        //Check for orb lands on this object
        if (other.tag == "Orb")
        {
            // Any contact with player gear or the player takes 500 hit points off the mine, so
            // such contact normally detonates it.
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

            // The blow-up is offset 1.6 units on x, outward from the ship, for the left drone. The
            // right drone uses +1.6.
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
            // Slow time spares the player a life, but the mine is still damaged.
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
            Instantiate(blowMiss, other.gameObject.transform.position, other.gameObject.transform.rotation);

            // Destroy the missile
            Destroy(other.gameObject);

            // Take off 32 Hit Points
			myHitpoints -= 32;
        }

        //Check for super missile hits this object
        if (other.tag == "SupMissile")
        {
            // Explode it
            Instantiate(blowMiss, other.gameObject.transform.position, other.gameObject.transform.rotation);
            // The super missile spawns two blow-ups. Here they use the missile's own rotation
            // rather than the mine's.
            Instantiate(blowMiss, other.gameObject.transform.position, other.gameObject.transform.rotation);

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

            //EMP shock wave
            Instantiate(myWave, transform.position, Quaternion.identity);

            //Check if Shield is on
            if (myControl.GetIsShield() > 0)
            {
                // The shield is found by tag, not taken from the collider. FindWithTag returns one
                // matching object, so if the shield counter is above zero but no object is tagged
                // Shield, this is null.
                GameObject shieldObject = GameObject.FindWithTag("Shield");
                // The shield flag is cleared before the blow-up and destroy, so the game state
                // drops the shield even if the lookup below finds nothing.
                myControl.SetIsShield(0);

                //Spawn a blow up of the shield
                Instantiate(blowShield, shieldObject.transform.position, Quaternion.identity);

                //Find and destroy the shield
                Destroy(GameObject.FindWithTag("Shield"));
            }//end sheild hit

            //Check if Orb is on
            if (myControl.GetNumOrbs() > 0)
            {
                // Only one orb is removed per EMP death, even when GetNumOrbs reports several.
                // BlowOrb is called once to match. An orb that struck the mine is still tagged
                // until the frame ends, so it is passed over.
                GameObject orbObject = System.Array.Find(GameObject.FindGameObjectsWithTag("Orb"), orb => orb != other.gameObject);
                myControl.BlowOrb();

                //Spawn a blow up of the orb
                Instantiate(blowDrone, orbObject.transform.position, Quaternion.identity);

                //Find and destroy the orb
                Destroy(orbObject);

            }//end orb hit

            // Destroy it
            Destroy(gameObject);
		}

	}

}
