using UnityEngine;

public class RotateThisGO : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 50 degrees every frame, so spin speed follows the frame rate.
		transform.RotateAround(transform.position,Vector3.up,50);
	}
}
