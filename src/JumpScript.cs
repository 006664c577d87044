using UnityEngine;

public class JumpScript : MonoBehaviour {
	private bool isJumpPressed;
	public GameObject pl;
	// Use this for initialization
	void Start () {
	isJumpPressed=false;
	}
	
	// Update is called once per frame
	void Update () {
	 if(isJumpPressed)
		 {
			pl.GetComponent<FPSController>().Jump(isJumpPressed);
			print("dsds");
		 }
	}
	private void OnPress(bool ispress)
	{
	isJumpPressed = ispress;
	}
}
