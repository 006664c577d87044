using UnityEngine;

public class GenerateBlood : MonoBehaviour {

	public GameObject blood;
	float timer;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		float dist=Vector3.Distance (transform.position, Camera.main.transform.position);
		// Within 2 units of the camera, spawns blood at once, then every 2 s.
		if (dist <= 2) {
			timer-=Time.deltaTime;
			if(timer<=0)
			{
				timer=2;
				
				Instantiate(blood,transform.position,Quaternion.identity);
			}
		}
	}
}
