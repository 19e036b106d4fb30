/*
 * Collectible that, when an object tagged Player1 enters its trigger, adds Score through the
 * GameControl found by tag at Start, spawns gotPower 2 units above itself and destroys itself.
 */
using UnityEngine;

public class PickupWepOnContact : MonoBehaviour 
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
		if (other.tag == "Boundary" || other.tag == "Enemy" || other.tag == "PowerUp" || other.tag == "Bolt" || other.tag == "Cannon" || other.tag == "Missile" || other.tag == "SheUp" || other.tag == "WepUp" || other.tag == "LasUp" || other.tag == "MisUp" || other.tag == "SupCannon" || other.tag == "SupBolt" || other.tag == "SupMissile" || other.tag == "DroneUp" || other.tag == "LeftDrone" || other.tag == "RightDrone" || other.tag == "Ebolt" || other.tag == "Bonus" || other.tag == "ExpUp" || other.tag == "SmartBomb" || other.tag == "Orb" || other.tag == "OrbUp") {
				return;	
			}

		if (other.tag == "Player1") 
		{
			myControl.AddScore(Score);
			Vector3 spawnPosition = new Vector3 (this.transform.position.x, this.transform.position.y + 2.0f, this.transform.position.z);

			// The spawn takes this pickup's position but not its rotation, using the world-aligned
			// identity rotation instead.
			Instantiate (gotPower, spawnPosition, Quaternion.identity);
			Destroy (this.gameObject);
		}
	}
}
