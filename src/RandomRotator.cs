/*
 * Spins the rigidbody once at start with a random angular velocity scaled by tumble.
 */
using UnityEngine;

public class RandomRotator : MonoBehaviour
{

	public float tumble;

	void Start ()
	{
		GetComponent<Rigidbody>().angularVelocity = Random.insideUnitSphere * tumble;
	}

	void Update(){}
}
