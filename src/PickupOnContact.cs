/*
 * Collectible that, when an object tagged Player1 enters its trigger, adds Score through the
 * GameControl found by tag at Start, reports the pickup with GotHydrium, spawns the gotPower
 * object 2 units above itself and then destroys itself.
 */
using UnityEngine;

public class PickupOnContact : MonoBehaviour 
{
	public GameObject gotPower;
	public int Score;

	private GameControl myControl;
	// Use this for initialization
	void Start () {
		GameObject gameControlObject = GameObject.FindWithTag("GameController");
		
		if (gameControlObject != null) 
		{
			myControl = gameControlObject.GetComponent<GameControl>(); 
		}
		
		// myControl stays null when no GameController-tagged object exists; only a log line
		// records that.
		if (gameControlObject == null) 
		{ 
			Debug.Log("Cannot find 'Game Control'"); 
		
		}
	
	}
	
	void OnTriggerEnter (Collider other){
		// Listed tags leave at once; any other tag still reaches the Player1 check below.
		if (other.tag == "Boundary" || other.tag == "Enemy" || other.tag == "PowerUp" || other.tag == "Bolt" || other.tag == "WepUp" || other.tag == "SheUp" || other.tag == "LasUp" || other.tag == "MisUp" || other.tag == "Cannon" || other.tag == "Missile" || other.tag == "SupCannon" || other.tag == "SupBolt" || other.tag == "SupMissile" || other.tag == "DroneUp" || other.tag == "LeftDrone" || other.tag == "RightDrone" || other.tag == "Ebolt" || other.tag == "Bonus" || other.tag == "ExpUp" || other.tag == "SmartBomb" || other.tag == "Orb" || other.tag == "OrbUp") {
				return;	
		}

		if (other.tag == "Player1") 
		{
			myControl.AddScore(Score);
			myControl.GotHydrium ();

			Vector3 spawnPosition = new Vector3 (this.transform.position.x, this.transform.position.y + 2.0f, this.transform.position.z);

			Instantiate (gotPower, spawnPosition, this.transform.rotation);
			Destroy (this.gameObject);
		}
	}
}
