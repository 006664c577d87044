/*
 * Controls in-level UI and game state. Start reads SelectedLevel to either show that level's
 * objective or, on level 1, run the opening that waits for GunPicker. Pausing, from Escape or
 * PauseGameMethod, disables player input and schedules Time.timeScale = 0 two seconds later;
 * ResumeGameMethod cancels that pending call and restores time. The other handlers close alert
 * dialogs, revive the player for 25 score, and move between levels using PlayerPrefs and scene
 * build indices.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class LevelHandler : MonoBehaviour
{
	#region Scripts
	public GameObject player;
	public GameObject fpsMain;
	public GameObject gunView;
	public GameObject[] myAllWeapons;
	public Sprite[] myAllWeaponsImage;
	#endregion
	#region UI elements
	public GameObject gunSwitchButton;
	public GameObject pickingGun;
	public GameObject gunPickerBtn;
	public Text HeadShotText;
	public GameObject openingGameText;
	public GameObject HudPanel;
	public GameObject PausePanel;
	public GameObject MissionCompletePanel;
	public GameObject FailedPanel;
	public GameObject RevivePanel;
	public GameObject bloodImage;
	public GameObject AlertDialogPanel;
	public GameObject AlerDialogCylinderr;
	public GameObject AlertDialogMp5;
	public Text myScoreLabel;
	public GameObject MessageBox;
	public Text objectiveLabel;
	/// <summary>
	/// Indexed by level number, with index 1 for level 1, so it needs an entry for every level that
	/// can be selected.
	/// </summary>
	public string[] allMissionStatments;
	public GameObject helpMeSoundEnabler;
	#endregion
	#region Data Members
	#endregion
	#region Unity in build methods
	private void Start ()
	{
	int curLevel = PlayerPrefs.GetInt("SelectedLevel", 1);    
	// Levels other than 1 start at once with their objective; level 1 waits for the player to pick
	// up a gun.
	if(curLevel != 1)
		{
	    GetComponent<ScriptEnabler>().enabled = true;
		objectiveLabel.text = allMissionStatments[curLevel];
		}
	else
		{
		helpMeSoundEnabler.SetActive(true);
		MessageBox.SetActive(false);
		objectiveLabel.gameObject.SetActive(false);
		openingGameText.SetActive(true);
		}
	
	}
	void OnDrawGizmos ()
	{
	}
	private void Update()
		{
		if(Input.GetKeyDown(KeyCode.Escape))
			{
			player.GetComponent<FPSInputController>().enabled = false;		
			HudPanel.SetActive(false);
			PausePanel.SetActive(true);
			// HidingGunMethod finds the object named Player and disables its input as well.
			HidingGunMethod();
			// The freeze is delayed two seconds; Invoke counts scaled time, which is still 1 at
			// this point.
			Invoke("NowTimeScaleChange", 2);
			}
	
		}
	#endregion
	#region If in scene UI Methods
	/// <summary>
	/// Ends the level-1 opening: shows the gun, enables hit detection, scoring and ScriptEnabler,
	/// and schedules the first objective message 3 seconds later.
	/// </summary>
	public void GunPicker()
	{
	gunView.SetActive(true);
	fpsMain.GetComponent<ColliderDetection>().enabled=true;
	GetComponent<ScriptEnabler>().enabled = true;
	GetComponent<ScoreScript>().enabled = true;
	Invoke("ShowFirstLevelMessage",3);
	if(gunView.activeInHierarchy)
	{
	gunPickerBtn.SetActive(false);
	pickingGun.SetActive(false);
	}
	}
	public void NextRound()
	{
	Application.LoadLevel(Application.loadedLevel);
	}
	public void CrossButtonMethod()
	{
		print("sdsaasdsadsad");
	}
	#endregion
	#region Pause Menu Methods
	public void PauseGameMethod()
		{
			player.GetComponent<FPSInputController>().enabled = false;
			HudPanel.SetActive(false);
			PausePanel.SetActive(true);
			HidingGunMethod();
			Invoke("NowTimeScaleChange", 2);
		}
	public void ResumeGameMethod()
		{
		// Cancelling NowTimeScaleChange keeps a pause started under two seconds ago from freezing
		// the game after resuming.
		Time.timeScale =1;
		player.GetComponent<FPSInputController>().enabled = true;
		gunView.SetActive(true);	
		PausePanel.SetActive(false);
		HudPanel.SetActive(true);
		print("Resume");
		CancelInvoke("NowTimeScaleChange");
	
		}
	public void HomeMethod()
		{
		Time.timeScale =1;
		// Time scale and listener volume both carry over into the next scene, so they are reset
		// before leaving.
		AudioListener.volume =1;
		Application.LoadLevel(1);
		
		}
	public void ReplayGameMethod()
		{
		print(this.name);
		Time.timeScale = 1;
		AudioListener.volume =1;
		Application.LoadLevel(Application.loadedLevel);
		
		}	
		
	public void SwitchGunMethod()
		{
		player.GetComponent<GunHanddle>().SwitchGun();
		
		// The button icon takes the sprite at the active weapon's index, so myAllWeaponsImage must
		// line up with myAllWeapons; if several are active the last one wins.
		for(int i =0;i<myAllWeapons.Length;i++)
				{
					if(myAllWeapons[i].activeInHierarchy)
						{
							
						gunSwitchButton.GetComponent<Image>().sprite = myAllWeaponsImage[i];
						}
					else
					{
						
					}
				}
		}
	public void NextChapterMethod()
		{
		int curLevel = PlayerPrefs.GetInt("SelectedLevel", 1);    

		print("Curren Level"+curLevel);
		// Both branches add one to SelectedLevel; only level 10 moves on to the next build scene,
		// others reload this scene. E.g. 10 becomes 11 and loads loadedLevel+1, 4 becomes 5 and
		// reloads.
		if(curLevel==10)
		{
		curLevel = curLevel + 1;
		PlayerPrefs.SetInt("SelectedLevel", curLevel);
		Application.LoadLevel(Application.loadedLevel+1);

		}
		else
		{
		curLevel = curLevel + 1;
		PlayerPrefs.SetInt("SelectedLevel", curLevel);
		Application.LoadLevel(Application.loadedLevel);
		}
		}
	private  void HidingGunMethod()
	{
	GameObject.Find("Player").GetComponent<FPSInputController>().enabled= false;
	}
	/// <summary>
	/// Runs only if ResumeGameMethod has not cancelled the pending Invoke.
	/// </summary>
	void NowTimeScaleChange()
	{
	Time.timeScale =0;
	}
	#endregion
	#region Alert Methods
	/// <summary>
	/// Each OK handler restores normal time and hides its own dialog.
	/// </summary>
	public void OkButtonMethod()
	{
		Time.timeScale =1;
		AlertDialogPanel.SetActive(false);
	}
	public void OkButtonCylinderAlertPanel()
	{
		Time.timeScale=1;
		AlerDialogCylinderr.SetActive(false);
	}
	public void OkButtonMp5AlertPanel()
	{
		Time.timeScale=1;
		AlertDialogMp5.SetActive(false);
	}
	#endregion
	#region Revive methods
	/// <summary>
	/// Revives the player: health refills through the isMediKitGet path in PlayerHealth, the failed
	/// flag clears, hit detection and input return, and an ad shows once ready.
	/// </summary>
	public void ReviveGameNow()
		{
		Time.timeScale =1;
		HudPanel.SetActive(true);
		RevivePanel.SetActive(false);
		player.GetComponent<PlayerHealth>().isMediKitGet =true;
		player.GetComponent<PlayerHealth>().healthBar.fillAmount =1;
		player.GetComponent<PlayerHealth>().healthValue =1;
		GetComponent<ScoreScript>().isMissionFailed = false;
		fpsMain.GetComponent<ColliderDetection>().enabled = true;
		player.GetComponent<FPSInputController>().enabled= true;
	StartCoroutine(ShowUnityAdds());
		//==============Reduce Money=============
		int mytotalScore = PlayerPrefs.GetInt("MyTotalScore");
		// Nothing keeps the total from going below zero; e.g. 10 becomes -15.
		mytotalScore = mytotalScore -25;
		PlayerPrefs.SetInt("MyTotalScore",mytotalScore);
		GetComponent<ScoreScript>().myScore = mytotalScore;
		// Reapplies the saved total to ScoreScript a second later.
		Invoke("ScoreUpdater",1);

		}
	void ScoreUpdater()
	{
	GetComponent<ScoreScript>().myScore = PlayerPrefs.GetInt("MyTotalScore");
	}
	#endregion
	#region You Failed Method
	public void YouFailedMethod()
	{
	FailedPanel.SetActive(true);

	}
	#endregion
	void ShowFirstLevelMessage()
	{
	MessageBox.SetActive(true);
	objectiveLabel.gameObject.SetActive(true);
	// Always the level-1 statement, since only GunPicker schedules this method.
	objectiveLabel.text = allMissionStatments[1];
	}
IEnumerator  ShowUnityAdds()
	{
		// check if an ad is ready
		while ( !Advertisement.IsReady() )
			yield return null;
	
		// show an ad; here and for other platforms
		Advertisement.Show();
	}

}
