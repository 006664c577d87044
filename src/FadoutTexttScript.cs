/*
 * On each enable the attached Text is made opaque. One second later a coroutine lowers its alpha
 * by 0.05 every 0.05 seconds until it reaches about zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadoutTexttScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	void OnEnable()
	{
		Color c=GetComponent<Text>().color;
		c.a=1;
		GetComponent<Text>().color=c;
		Invoke("FF",1);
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
			Color c=GetComponent<Text>().color;
			c.a=i;
			GetComponent<Text>().color=c;
			yield return new WaitForSeconds(0.05f);
		}
	}
	void FF()
	{
		StartCoroutine(Fade());
	}
}
