using UnityEngine;

public class moveCamera : MonoBehaviour {

	public Joystick joy;
	CharacterController controller;
	public float movementSpeed;
	public float rotationSpeed;
	// Use this for initialization
	void Start () {
		controller=GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		// Joystick y sets forward speed and x sets turning, both scaled per second.
		controller.Move(transform.forward*Time.deltaTime*joy.position.y*movementSpeed);

		transform.Rotate(0,joy.position.x*Time.deltaTime*rotationSpeed,0);


	}
}
