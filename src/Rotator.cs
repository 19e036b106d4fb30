/*
 * Sets the rigidbody's angular velocity once at start to tumble.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
	public Vector3 tumble;

	void Start ()
	{
		GetComponent<Rigidbody>().angularVelocity = new Vector3(tumble.x,tumble.y,tumble.z);
	}
	
	void Update () {}
}
