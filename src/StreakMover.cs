/*
 * Gives the rigidbody a random starting velocity, with integer ranges: sideways -1 to 1 and
 * forward -9 to -6.
 */
using UnityEngine;

public class StreakMover : MonoBehaviour {

	private float speed;
	private float MyTilt;
	// Use this for initialization
	void Start () {
        speed = Random.Range(-9, -5);
        MyTilt = Random.Range(-1, 2);

        GetComponent<Rigidbody>().velocity = new Vector3(MyTilt, 0, speed);
     
    }
	
}
