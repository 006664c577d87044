/*
 * Walks a menu zombie straight toward the object named MenuCamera at moveSpeed units per second,
 * facing it once at start. Within 4 units it plays idle and sets its speed to zero.
 */
using UnityEngine;

public class MenuZombieAI : MonoBehaviour {

	GameObject destinationCamera;
	public float moveSpeed;
	// Use this for initialization
	void Start () {
		destinationCamera=GameObject.Find("MenuCamera");
		transform.LookAt(destinationCamera.transform.position);
	}
	
	// Update is called once per frame
	void Update () {

		float distance=Vector3.Distance(transform.position,destinationCamera.transform.position);
			if(distance>4)
			{
				transform.position+=transform.forward*moveSpeed*Time.deltaTime;
			}
			else if(distance<=4)
			{
				GetComponent<Animation>().Play("idle");
				moveSpeed=0;
			}



	}
}
