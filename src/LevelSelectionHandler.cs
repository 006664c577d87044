/*
 * Runs the level-selection screen: the arrows step the static rightArrowNo between minimumRightVal
 * and maximumRightVal, updating the chapter number, level image and a lock overlay compared with
 * the saved NoOfLevelsCleared. MissionStartMethod starts the shown level only while the lock
 * overlay is hidden, saving SelectedLevel and showing an AdMob interstitial before loading scene
 * 6.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class LevelSelectionHandler : MonoBehaviour 
{	public Text missionStatmentText;
	public string[] allMissionStatments;
	public Sprite[] allLevelImages;
	/// <summary>
	/// Static, so it keeps its value across scenes; Start resets it to minimumRightVal.
	/// </summary>
	public static int rightArrowNo = 0;
	public int maximumRightVal =9;
	public int minimumRightVal;
	public GameObject WarningDialog;
	public Text ChapterNumberText;
	public Image levelImageContainerButton;
	public GameObject rightArrowButton;
	public GameObject leftArrowButton;
	public GameObject lockSprite;
	private int noOfClearedLevel;
	public int initalClearedLevels;
	public int initalAddVal = 1;
	private SoundPlayerScript soundObj;
	// Use this for initialization
	void Start () {
	 
		if(!AdMob.isInterstitalReady())
		{
		AdMob.requestInterstital(UtilityClass.android_Interstitial_ID, UtilityClass.IOS_Interstitial_ID);
		}
	    missionStatmentText.text = allMissionStatments[0];
		rightArrowNo= minimumRightVal;
	   // Falls back to initalClearedLevels when nothing has been saved.
	   noOfClearedLevel = PlayerPrefs.GetInt("NoOfLevelsCleared", initalClearedLevels);
		soundObj = GetComponent<SoundPlayerScript>();
	}
	void Update()
		{
		if(Input.GetKeyDown(KeyCode.Escape))
			{
			Application.LoadLevel(1);
		}
		}
	public void RightArrowButton()
	{
	soundObj.PlayButtonClickSound();
		if(rightArrowNo < maximumRightVal)
		{
		rightArrowNo++;
		print(rightArrowNo);
		// Shown number is index + 1 + initalAddVal; e.g. index 2 with initalAddVal 1 shows 4.
		ChapterNumberText.text = (rightArrowNo+1+initalAddVal).ToString();
		leftArrowButton.SetActive(true);
		// Images are indexed from minimumRightVal, so allLevelImages needs maximumRightVal -
		// minimumRightVal + 1 entries.
		levelImageContainerButton.sprite = allLevelImages[rightArrowNo-minimumRightVal];
		}
		if(rightArrowNo>=maximumRightVal)
		{
		rightArrowButton.SetActive(false);
		}
		// A level is locked when its index exceeds the cleared count; e.g. 3 cleared locks index
		// 4.
		if(rightArrowNo>noOfClearedLevel)
		{
		lockSprite.SetActive(true);
		}
		
	}
	public void LeftArrowButton()
	{
	soundObj.PlayButtonClickSound();
		if(rightArrowNo>minimumRightVal)
		{
		rightArrowNo--;
		ChapterNumberText.text = (rightArrowNo+1+initalAddVal).ToString();
		levelImageContainerButton.sprite = allLevelImages[rightArrowNo-minimumRightVal];
		rightArrowButton.SetActive(true);
		}
		print(rightArrowNo);
		if(rightArrowNo<=minimumRightVal)
		{
		leftArrowButton.SetActive(false);
		rightArrowButton.SetActive(true);
		}
		// Together with the next check, the lock stays shown only for indices above the cleared
		// count.
		if(rightArrowNo != noOfClearedLevel)
		{
		lockSprite.SetActive(true);
		}
		if(rightArrowNo <= noOfClearedLevel)
		{
		lockSprite.SetActive(false);
		}
	}
	public void MissionStartMethod()
	{
	soundObj.PlayButtonClickSound();
		if(!lockSprite.activeInHierarchy)
		{
		ShowIntersertialAdds();
		print("Mission Num"+rightArrowNo+"is going to start");
		// Stored level numbers start at 1, so index 0 becomes SelectedLevel 1.
		int mySelectedLevel = rightArrowNo+1;
		PlayerPrefs.SetInt("SelectedLevel",mySelectedLevel);
		// Records the build index two past this scene under NextSceneToLoad before scene 6 loads.
		PlayerPrefs.SetInt("NextSceneToLoad",Application.loadedLevel+2);
		Application.LoadLevel(6);
		}
		else
		{
		WarningDialog.SetActive(true);
		print("this level is locked");
		}
	}
	public void BackButtonMethod()
	{
	soundObj.PlayButtonClickSound();
	Application.LoadLevel(1);
	}
	void ShowIntersertialAdds()
	{
	AdMob.destroyBanner();
	AdMob.displayInterstital();
	}
}
