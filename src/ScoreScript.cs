/*
 * Tracks the level's outcome and the saved score. Start pulls the panels, the player and the score
 * label from the LevelHandler object and loads MyTotalScore. It then starts two timers: every
 * second the score is shown and saved, and every 4 seconds after a 5-second delay the enemy count
 * is checked. When no enemies are left (on level 9 only once Generator is tagged Gen), the HUD and
 * guns are hidden, the level is recorded as cleared and the complete panel appears a second later.
 * If isMissionFailed is set instead, the revive or failed screens follow.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour {
	public bool isMissionFailed;
	GameObject playerObj;
	GameObject levelHandlerObj;
	Text myScoreText;
	GameObject HudPanel;
	GameObject MissionCompletePanel;
	GameObject FailedPanel;
	GameObject myRevivePanel;
	GameObject medikitAlertDialog;
	GameObject gunView;
	GameObject m24Gunn;
	int loadedSceneNumber;
	int currentLevelNumber;
	public int myScore;
	public bool isMediKitGenerated;
	public GameObject Generator;
	int selectedLevel;
	// Use this for initialization

	void Start () {

		isMissionFailed = false;
		isMediKitGenerated = false;
		InvokeRepeating ("GameStatusChecker", 5, 4);
		loadedSceneNumber=Application.loadedLevel;
		levelHandlerObj=GameObject.Find ("LevelHandler");
		HudPanel=levelHandlerObj.GetComponent<LevelHandler>().HudPanel;
		MissionCompletePanel=levelHandlerObj.GetComponent<LevelHandler>().MissionCompletePanel;
		FailedPanel=levelHandlerObj.GetComponent<LevelHandler>().FailedPanel;
		myRevivePanel=levelHandlerObj.GetComponent<LevelHandler>().RevivePanel;
		medikitAlertDialog=levelHandlerObj.GetComponent<LevelHandler>().AlertDialogPanel;
		playerObj=levelHandlerObj.GetComponent<LevelHandler>().player;
		gunView=levelHandlerObj.GetComponent<LevelHandler>().gunView;
		myScoreText = levelHandlerObj.GetComponent<LevelHandler>().myScoreLabel;
		// The score carries across levels through PlayerPrefs, and ScoreScheker writes myScore
		// back every second, so other code only needs to change the public field.
		myScore = PlayerPrefs.GetInt ("MyTotalScore", 0);
		myScoreText.text=myScore.ToString();
		InvokeRepeating ("ScoreScheker", 1, 1);
		selectedLevel=PlayerPrefs.GetInt("SelectedLevel",1);

		
		if (!AdMob.isInterstitalReady())
		{
			// Interstital Ad is expired or not available so Request new.
			AdMob.requestInterstital(UtilityClass.android_Interstitial_ID, UtilityClass.IOS_Interstitial_ID);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	void GameStatusChecker()
	{
	
		int noOfEnemyLeft=GameObject.FindGameObjectsWithTag("Enemy").Length;
		if(noOfEnemyLeft<=0)
		{
		if(selectedLevel==9)
		{
            // On level 9, clearing the enemies is not enough: completion waits until Generator
            // carries the Gen tag, and the checker keeps polling until then.
            if(Generator.tag=="Gen")
            {
                GameObject.Find("Player").GetComponent<FPSController>().Aim(new Vector2(0,0));
                HudPanel.SetActive(false);
                HidingGunMethod();
                UnlockNextLevel();
                Invoke("MissionCompletedMethod", 1);
                // Cancelling the repeat makes the completion steps run once.
                CancelInvoke("GameStatusChecker");
            }
			
		}
		else
		{
            
			GameObject.Find("Player").GetComponent<FPSController>().Aim(new Vector2(0,0));
			HudPanel.SetActive(false);
			HidingGunMethod();
			UnlockNextLevel();
			Invoke("MissionCompletedMethod", 1);
			CancelInvoke("GameStatusChecker");
		}
		}
		else if(isMissionFailed)
		{
			ShowFailedOrReviveScreens();
		}
	}
	void HidingGunMethod()
	{
		GameObject.Find ("Player").GetComponent<FPSInputController> ().enabled = false;
		GameObject[] guns = GameObject.FindGameObjectsWithTag ("myGuns");
		foreach (GameObject gun in guns) {
						if (gun.activeInHierarchy) {
				gun.GetComponent<Gun>().Zooming=false;
						}
				}
	}
	void MissionCompletedMethod()
	{
		Invoke("StopSoundMethod",2);
		MissionCompletePanel.SetActive(true);
		Invoke ("ShowIntersertialAdds", 0.2f);

	}
	void FailedMthod()
	{
		Invoke("StopSoundMethod",2);
		FailedPanel.SetActive(true);
		
	}

	void UnlockNextLevel()
	{
		currentLevelNumber = PlayerPrefs.GetInt ("SelectedLevel", 1);
		var unlockedLevelNo=PlayerPrefs.GetInt("NoOfLevelsCleared",0);
		print("No of Cleared Leves"+unlockedLevelNo);
		print("Current level is"+currentLevelNumber);
		// Keeps the highest level cleared. With 3 cleared, replaying level 2 fails 3 <= 2 and the
		// count stays 3, while finishing level 4 passes 3 <= 4 and stores 4.
		if(unlockedLevelNo<=currentLevelNumber)
		{
			PlayerPrefs.SetInt("NoOfLevelsCleared",(currentLevelNumber));
		}
	}
	void ShowIntersertialAdds()
	{
		AdMob.displayInterstital();
	}
	void StopSoundMethod()
	{
		AudioListener.volume=0;
	}
	void ScoreScheker()
	{
		myScoreText.text = myScore.ToString();
		PlayerPrefs.SetInt ("MyTotalScore", myScore);
		if(isMediKitGenerated)
		{
			string isAlertBeenShown = PlayerPrefs.GetString ("MediKitAlertDialog", "False");
			// The medikit alert is shown at most once across sessions, as the stored string
			// records. It appears only while enemies remain, and it pauses the game by setting
			// timeScale to zero.
			if(isAlertBeenShown=="False")
			{
				int noOfEnemyLeft=GameObject.FindGameObjectsWithTag("Enemy").Length;
				if(noOfEnemyLeft>0)
				{
				medikitAlertDialog.SetActive(true);
				PlayerPrefs.SetString ("MediKitAlertDialog", "True");
				Time.timeScale=0;
				}
			}
		}
	}
	void ShowFailedOrReviveScreens()
	{
		HudPanel.SetActive(false);
		HidingGunMethod();
		GameObject.Find("Player").GetComponent<FPSController>().Aim(new Vector2(0,0));
		var mytotalScore=PlayerPrefs.GetInt("MyTotalScore");
		// A saved total above 25 pauses the game and offers a revive. At 25 or below, status
		// checks stop and the failed panel follows after 0.3 seconds.
		if(mytotalScore>25)
		{
			Time.timeScale=0;
		myRevivePanel.SetActive(true);
		}
		else
		{
			CancelInvoke("GameStatusChecker");
			Invoke("FailedMthod",0.3f);
		}
		Invoke ("ShowIntersertialAdds", 0.2f);
	}
	public void CrossButtonMethod()
	{
		
		// Time is restored first because the revive screen paused it. FailedMthod then shows the
		// failed panel and mutes all audio 2 seconds later.
		Time.timeScale=1;
		CancelInvoke("GameStatusChecker");
		myRevivePanel.SetActive (false);
		FailedMthod ();
	}
}
