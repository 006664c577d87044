using UnityEngine;

public class DestoryThisGO : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A missing enableSound key reads as 0, so sound starts muted.
		if(PlayerPrefs.GetInt("enableSound")==1)
			{
			GetComponent<AudioSource>().mute=false;
			}
			else
			{
			GetComponent<AudioSource>().mute=true;
			}
		Destroy (gameObject, 8);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
