using UnityEngine;

public class DestoryThisGO : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetFloat("SoundValue",1)==1)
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
