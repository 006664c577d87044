/*
 * Starts an enemy wave each time this component is enabled: it moves the player to newLocation,
 * spawns one randomly chosen enemy prefab at each of the first seven spawn points, then checks
 * every three seconds. When fewer than five objects tagged Enemy remain, it spawns three more,
 * shows a prompt in messageBox and stops checking, so the top-up runs once per enable.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;
public class EnemyWaveSpawner : MonoBehaviour
{
		public GameObject myPlayer;
public GameObject newLocation;
/// <summary>
/// OnEnable uses indices 0 to 6, so at least seven spawn points are needed.
/// </summary>
public GameObject[] allPositions;
public GameObject[] myEnemy;
	public	GameObject arrow9;
	public GameObject messageBox;
	public Text texttt;
	/// <summary>
	/// Reset on every enable so the prompt can show again in each wave.
	/// </summary>
	private bool isMessageDisplayed;
	
	private void Start(){}
	private void OnEnable()
		{
		isMessageDisplayed = false;
		arrow9.SetActive(true);
			myPlayer.transform.position = newLocation.transform.position;
			myPlayer.transform.rotation = newLocation.transform.localRotation;
			// Random.Range with int arguments excludes the upper bound, so any prefab in myEnemy
			// can be picked.
			Instantiate(myEnemy[UnityEngine.Random.Range(0,this.myEnemy.Length)],allPositions[0].transform.position,Quaternion.identity);
			Instantiate(myEnemy[UnityEngine.Random.Range(0,this.myEnemy.Length)],allPositions[1].transform.position,Quaternion.identity);
			Instantiate(myEnemy[UnityEngine.Random.Range(0,this.myEnemy.Length)],allPositions[2].transform.position,Quaternion.identity);
			Instantiate(myEnemy[UnityEngine.Random.Range(0,this.myEnemy.Length)],allPositions[3].transform.position,Quaternion.identity);
			Instantiate(myEnemy[UnityEngine.Random.Range(0,this.myEnemy.Length)],allPositions[4].transform.position,Quaternion.identity);
		Instantiate(myEnemy[UnityEngine.Random.Range(0,this.myEnemy.Length)],allPositions[5].transform.position,Quaternion.identity);
		Instantiate(myEnemy[UnityEngine.Random.Range(0,this.myEnemy.Length)],allPositions[6].transform.position,Quaternion.identity);
		    // First check after 1 second, then every 3 seconds.
		    InvokeRepeating("Repeaterr", 1,3);
		}
	private void Update (){}
	private void Repeaterr()
		{
	GameObject[] enemyGameObject = GameObject.FindGameObjectsWithTag("Enemy");
	// Counts every tagged Enemy in the scene, not only ones spawned here; e.g. 4 remaining
	// triggers the top-up.
	if(enemyGameObject.Length<5)
	{

		
		Instantiate(myEnemy[UnityEngine.Random.Range(0,this.myEnemy.Length)],allPositions[0].transform.position,Quaternion.identity);
		Instantiate(myEnemy[UnityEngine.Random.Range(0,this.myEnemy.Length)],allPositions[1].transform.position,Quaternion.identity);			
		Instantiate(myEnemy[UnityEngine.Random.Range(0,this.myEnemy.Length)],allPositions[3].transform.position,Quaternion.identity);
	if(isMessageDisplayed==false)
	    {
		isMessageDisplayed =true;
		messageBox.SetActive(true);
		texttt.gameObject.SetActive(true);
		texttt.text = "Tap On Generator to power on";

	    }
		// Stops the repeating check until the next OnEnable.
		CancelInvoke("Repeaterr");
	}
		
		}
}
