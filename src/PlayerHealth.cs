/*
 * Tracks player health as a 0 to 1 value shown in the healthBar fill. DecreasePlayerHealth
 * subtracts damage and, on reaching zero, disables hit detection and flags the mission failed once
 * through ScoreScript. Setting isMediKitGet from outside makes Update refill health by 0.01 per
 * frame until full. Start finds the LevelHandler object by name for its score, sound and fpsMain
 * references.
 */
using UnityEngine;
using System.Text;
using System.Xml.Serialization;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class PlayerHealth : MonoBehaviour
{
	public Image healthBar;
	public float healthValue;
	private GameObject levelhandlerObj;
	private GameObject redBloodImage;
	private GameObject PlayerHitImage;
	private GameObject fpsMain;
	private ScoreScript scoreObj;
	private bool isGameOver;
	private GameObject blackSprite;
	private SoundPlayerScript soundObj;
	private bool isFirstAidAchieved;
	private bool isVibrationOn;
	public bool isMediKitGet;
	void Start()
	{
	isMediKitGet=false;
	isGameOver = false;
	healthValue =1;
	levelhandlerObj = GameObject.Find("LevelHandler");
	scoreObj = levelhandlerObj.GetComponent<ScoreScript>();
	soundObj = levelhandlerObj.GetComponent<SoundPlayerScript>();
	fpsMain = levelhandlerObj.GetComponent<LevelHandler>().fpsMain;
  	// A missing preference counts as vibration on.
  	string vib = PlayerPrefs.GetString("VibrationStatus", "True");
			if (vib == "True")
					{
					isVibrationOn = true;
					}
			else
					{
					isVibrationOn = false;
					}
	}
	void Update()
	{
	if(isMediKitGet)
		{
			
		if(healthValue < 1)
		{
		// A full refill from 0 takes about 100 frames, and health may end slightly above 1.
		healthValue = healthValue+0.01f;
		healthBar.fillAmount = healthValue;
		}
		else
		{
		isMediKitGet =false;
		// Reaching full health clears isGameOver, so a later drop to zero fails the mission again.
		isGameOver = false;
		}
		}
	}
	public void DecreasePlayerHealth(float v)
	{
	
	healthValue = healthValue - v;
	if(healthValue > 0)
		{
		print("decrease");
			if (isVibrationOn)
				{
				}
		soundObj.PlayerHitSound();
		healthBar.fillAmount = healthValue;
		}
	else if(healthValue <= 0 && isGameOver == false)
		{
		healthBar.fillAmount = 0;
		fpsMain.GetComponent<ColliderDetection>().enabled=false;
		scoreObj.isMissionFailed = true;
		isGameOver = true;
		}
	}
}
