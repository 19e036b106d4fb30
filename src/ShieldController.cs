/*
 * Moves the shield from the same axes, speed, boundary clamp and tilt as the player ship, so it
 * tracks the ship. An enemy bolt or beam destroys it after clearing GameControl's shield flag,
 * which lets a later SheUp pickup spawn a new shield.
 */
using UnityEngine;

public class ShieldController : MonoBehaviour
{

	public float speed;
	public float tilt;
	public Boundary boundary;
	public GameObject blowShield;
	
	private GameControl myControl;
	private bool YInvert;
	
	void Start ()
	{
		YInvert = false;
		
		GameObject gameControlObject = GameObject.FindWithTag ("GameController");
		if (gameControlObject != null) 
		{
			myControl = gameControlObject.GetComponent <GameControl>();
		}
		if (gameControlObject == null) 
		{
			Debug.Log ("Cannot find 'Game Control'");
		}
	}
	
	void FixedUpdate ()
	{
		// Re-read each step to match the ship's Y inversion.
		if (PlayerPrefs.GetInt("MyInvertY") == 1)  YInvert = true; else YInvert = false;
		
		float moveHorizontal = Input.GetAxis ("Horizontal");
		float moveVertical = Input.GetAxis ("Vertical") * (YInvert ? -1 : 1);
		
		Vector3 movement = new Vector3 (moveHorizontal, 0.0f, moveVertical);
		
		GetComponent<Rigidbody>().velocity = movement * speed;		

	    GetComponent<Rigidbody>().position = new Vector3 
		(
			Mathf.Clamp (GetComponent<Rigidbody>().position.x, boundary.xMin, boundary.xMax), 
			0.0f, 
			Mathf.Clamp (GetComponent<Rigidbody>().position.z, boundary.zMin, boundary.zMax)
		);
		
		GetComponent<Rigidbody>().rotation = Quaternion.Euler (0.0f, 0.0f, GetComponent<Rigidbody>().velocity.x * -tilt);
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "EBolt") 
		{
			myControl.SetIsShield (0);
			Instantiate(blowShield, GetComponent<Rigidbody>().position, Quaternion.identity);
			
			Destroy (other.gameObject);
			Destroy (gameObject);
		}
		// Beams remove the shield but, unlike bolts, stay in the scene.
		if (other.tag == "EBeam1" || 
		    other.tag == "EBeam2" ||
		    other.tag == "EBeam3" ||
		    other.tag == "EBeam4") 
		{
			myControl.SetIsShield (0);
			Instantiate(blowShield, GetComponent<Rigidbody>().position, Quaternion.identity);
			
			Destroy (gameObject);
		}
	}
}
