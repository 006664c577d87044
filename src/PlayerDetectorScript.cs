/*
 * Trigger zone for a gun pickup. When a Player-tagged collider enters, the pick button is shown
 * unless the LevelHandler's gunView is already active in the hierarchy, and the indicator is
 * hidden. When the player leaves, the button is hidden again.
 */
using UnityEngine;

public class PlayerDetectorScript : MonoBehaviour {

	public GameObject btnGunPick;
	public GameObject indicator;
	GameObject lvlHandler;
	GameObject gunView;
	// Use this for initialization
	void Start () {
	lvlHandler=GameObject.Find("LevelHandler");
		gunView=lvlHandler.GetComponent<LevelHandler>().gunView;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			print("sdsds");
			if(!gunView.activeInHierarchy)
			{
			btnGunPick.SetActive(true);
			}
			indicator.SetActive(false);
		}
	}
	void OnTriggerExit(Collider other)
	{
	if(other.gameObject.tag=="Player")
	btnGunPick.SetActive(false);
	}
}
