/*
 * Each time the object is enabled, the Image on myTexture is made fully opaque. One second later a
 * coroutine lowers its alpha by 0.05 every 0.05 seconds, fading it out over about a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadoutScript : MonoBehaviour {

	public GameObject myTexture;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable()
	{
		Color c=myTexture.GetComponent<Image>().color;
		c.a=1;
		myTexture.GetComponent<Image>().color=c;
		Invoke("SS",1);
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void DisableMee()
	{
		gameObject.SetActive(false);
	}
	IEnumerator Fade()
	{
		for(float i=1;i>=0;i-=0.05f)
		{
			Color c=myTexture.GetComponent<Image>().color;
			c.a=i;
			myTexture.GetComponent<Image>().color=c;
			yield return new WaitForSeconds(0.05f);
		}
	}
	void SS()
	{
		StartCoroutine(Fade());
	}
}
