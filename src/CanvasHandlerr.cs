/*
 * Drives the main menu scene: Awake restores the saved sound and music levels from PlayerPrefs and
 * shows the matching on/off buttons, and Start sets up AdMob ads and unlocks survival mode once
 * enough levels are cleared. Button callbacks switch panels, load neighbouring scenes by
 * build-index offset, toggle audio and save the choice under the same SoundValue and MusicValue
 * keys Awake reads, and open a store page for the running platform. Escape either opens the exit
 * dialog with a Unity Ads video or closes the story panel, depending on which screen is showing.
 * soundObj is fetched in Start, so the click handlers rely on Start having run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class CanvasHandlerr : MonoBehaviour
	{
		/// <summary>
		/// GunSelectionMethod reads indices 1 to 3 and ShowDefaultGun reads index 0, so this needs
		/// at least four entries.
		/// </summary>
		public GameObject[] myGuns;
		public GameObject MenuTitle;
		public GameObject MainMenuPanel;
		public GameObject ModesPanel;
		public GameObject StoryModePanel;
		public GameObject sPillerSprite;
		public GameObject ExitDialogPanel;
		public GameObject comingSoonPanel;
		public GameObject infectedToClear;
		public GameObject MenumaleSprite;
		public GameObject SoundOnBtn ;
		public GameObject SoundOffBtn;
		public GameObject MusicOnBtn ;
		public GameObject MusicOffBtn;
		public GameObject storyBtn ;
		public GameObject survivalBtn ;
		/// <summary>
		/// Static, so every instance shares it and it outlives scene loads; Start resets it to 0.
		/// </summary>
		public static int rightArrowNo;
		public GameObject myAudioSource;
		public GameObject survivalModeLock;
		private SoundPlayerScript soundObj;
		/// <summary>
		/// Inserted into the iOS review page address built by Rate.
		/// </summary>
		public string AppleAppId;
		private void Awake()
		{
	
		// Clears the stored winning message each time the menu loads.
		PlayerPrefs.SetString("WinningMassage",string.Empty);
		// Both default to 1 (on) when never saved; the toggle handlers below only ever store 0 or
		// 1.
		float mysoundValue = PlayerPrefs.GetFloat("SoundValue", 1);
		float mymusicValue = PlayerPrefs.GetFloat("MusicValue", 1);
		// Uses the same name plus Available key pattern that GunSelectionMethod writes.
		PlayerPrefs.SetInt("Gun04StartAvailable",1);
		// A value other than exactly 0 or 1 leaves the buttons as the scene has them, though the
		// volume is still applied below.
		if (mysoundValue == 1)
				{
				SoundOnBtn.SetActive (true);
				SoundOffBtn.SetActive (false);
				AudioListener.volume = 1;
				}
		else if (mysoundValue == 0)
				{
				SoundOnBtn.SetActive (false);
				SoundOffBtn.SetActive (true);
				AudioListener.volume = 0;
				}
		if (mymusicValue == 1)
				{
				MusicOnBtn.SetActive (true);
				MusicOffBtn.SetActive (false);
				}
		if (mymusicValue == 0)
				{

				MusicOnBtn.SetActive (false);
				MusicOffBtn.SetActive (true);
				}
		
		// Applies the stored value directly, so the listener volume always matches SoundValue
		// whichever branch ran.
		AudioListener.volume = mysoundValue;
		// Music is scaled on the AudioSource of myAudioSource, separate from the global listener
		// volume set just above.
		myAudioSource.GetComponent<AudioSource>().volume =mymusicValue;

		}
		private void Start()
		{
		// Preloads an interstitial and shows a bottom-centred smart banner using the ID constants
		// from UtilityClass.
		AdMob.requestInterstital(UtilityClass.android_Interstitial_ID, UtilityClass.IOS_Interstitial_ID);
        AdMob.createBanner(UtilityClass.IOS_banner_ID, UtilityClass.android_banner_ID, AdMobBanner.SmartBanner, AdMobLocation.BottomCenter );
		AdMob.hideBanner(false);
		int noOfLevelsCleared = PlayerPrefs.GetInt("NoOfLevelsCleared",0);
		print(noOfLevelsCleared);
		// Survival mode unlocks at ten cleared levels; a stored 9 keeps survivalModeLock active,
		// so SurvivalModeButon shows infectedToClear instead.
		if(noOfLevelsCleared>=10)
			{
		survivalModeLock.SetActive(false);
			}
		rightArrowNo = 0;
		soundObj = GetComponent<SoundPlayerScript>();
		}
		private void Update()
			{
		
			if (Input.GetKeyDown (KeyCode.Escape)) 
				{
				// The survival button is hidden only while the story panel is open, so its
				// visibility tells which screen is showing.
				if(survivalBtn.activeInHierarchy)
					{

				// Same steps as Exit: the menu is hidden and the exit confirmation shown while the
				// ad coroutine waits for an ad.
				StartCoroutine(ShowUnityAdds());
				soundObj.PlayButtonClickSound();
				MenuTitle.SetActive(false);
				ModesPanel.SetActive(false);
				sPillerSprite.SetActive(false);
				MainMenuPanel.SetActive(false);
				ExitDialogPanel.SetActive(true);
						}
				else
				{
				// Undoes FirstStoryModeButton by closing the story panel and restoring both mode
				// buttons.
				StoryModePanel.SetActive(false);
				storyBtn.SetActive(true);
				survivalBtn.SetActive(true);
				}
				}
			}
		/// <summary>
		/// Button form of the Escape path; RestartApp reverses these panel changes.
		/// </summary>
		public void Exit()
					{
					soundObj.PlayButtonClickSound();
					StartCoroutine(ShowUnityAdds());
					MenuTitle.SetActive(false);
					ModesPanel.SetActive(false);
					sPillerSprite.SetActive(false);
					MainMenuPanel.SetActive(false);
					ExitDialogPanel.SetActive(true);
					}
		public void FirstStoryModeButton()
					{
					soundObj.PlayButtonClickSound();
					StoryModePanel.SetActive(true);
					storyBtn.SetActive(false);
					survivalBtn.SetActive(false);
					}
		public void StoryModeButton()
		{
			soundObj.PlayButtonClickSound();
			// Scenes are addressed relative to the current build index: story mode is the next
			// scene, survival the one after.
			Application.LoadLevel(Application.loadedLevel+1);
		}
		public void ShowComingSoonPanel()
			{
			comingSoonPanel.SetActive(true);
			}
		public void SurvivalModeButon()
			{
			print("EEE");
			// The lock object's active state, cleared in Start after ten levels, is the only
			// unlock check.
			if(!survivalModeLock.activeInHierarchy)
					{
					soundObj.PlayButtonClickSound();
					Application.LoadLevel(Application.loadedLevel+2);
				}
				else
					{
					infectedToClear.SetActive(true);
				}
		}
		public void ButtonBackWeapons()
		{
			soundObj.PlayButtonClickSound();
			Application.LoadLevel(Application.loadedLevel);
		}
		public void More()
		{
			soundObj.PlayButtonClickSound();
			// On any other platform nothing is opened.
			if(Application.platform == RuntimePlatform.Android)
			{
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.OpenURL("https://itunes.apple.com/us/developer/example-studio/id000000000");
			}
		}
		public void Rate()
		{
			soundObj.PlayButtonClickSound();
			if(Application.platform == RuntimePlatform.Android )
			{
			// The store listing address is built from this app's bundle identifier.
			Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer  ) 
			{
				Application.OpenURL ("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id="+AppleAppId+"&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8");
			}
		}
		void ShowDefaultGun()
		{
		myGuns[0].SetActive(true);
		}
		/// <summary>
		/// Pressing the on button turns sound off: it swaps to the off button, saves 0 and mutes
		/// the listener; SoundOffButton does the inverse.
		/// </summary>
		public void SoundOnnButton ()
		{
			SoundOnBtn.SetActive (false);
			SoundOffBtn.SetActive (true);
			PlayerPrefs.SetFloat("SoundValue",0);
			AudioListener.volume = 0;
		
		}


		public void SoundOffButton ()
		{
		soundObj.PlayButtonClickSound();
			SoundOnBtn.SetActive (true);
			SoundOffBtn.SetActive (false);
			PlayerPrefs.SetFloat("SoundValue",1);
			AudioListener.volume = 1;
			
		}
		/// <summary>
		/// Same pattern for music, but only the volume of myAudioSource changes.
		/// </summary>
		public void MusicOnnButton ()
		{
		soundObj.PlayButtonClickSound();
			MusicOnBtn.SetActive (false);
			MusicOffBtn.SetActive (true);
			myAudioSource.GetComponent<AudioSource>().volume = 0;
			PlayerPrefs.SetFloat("MusicValue",0);

		}
	
	
		public void MusicOffButton ()
		{
		soundObj.PlayButtonClickSound();
			MusicOnBtn.SetActive (true);
			MusicOffBtn.SetActive (false);
			myAudioSource.GetComponent<AudioSource>().volume = 1;
			PlayerPrefs.SetFloat("MusicValue",1);
		}
	
		public void SenstivityIncrease()
		{
		
		}
		public void RightArrowMethod()
			{
				
			}
		public void LeftArrowMethod()
			{
				
			}
		/// <summary>
		/// Checks guns 1, 2 then 3 and marks only the first active one by saving its name plus
		/// Available as 1; gun 0 is never checked, and nothing happens when none of these is
		/// active.
		/// </summary>
		public void GunSelectionMethod()
		{
		
				
		if(myGuns[1].activeInHierarchy)
		{
		PlayerPrefs.SetInt(myGuns[1].name+"Available",1);
		GameObject.Find("warningText").GetComponent<Text>().text = "Gun Selected";
			
		}
		else if(myGuns[2].activeInHierarchy)
		{
		PlayerPrefs.SetInt(myGuns[2].name+"Available",1);
		GameObject.Find("warningText").GetComponent<Text>().text = "Gun Selected";
		}
		else if(myGuns[3].activeInHierarchy)
		{
		PlayerPrefs.SetInt(myGuns[3].name+"Available",1);
		print(myGuns[3].name);
		GameObject.Find("warningText").GetComponent<Text>().text = "Gun Selected";
		}
		
		}
		public void ApplicationDestroy()
		{
		print("Yes");
		soundObj.PlayButtonClickSound();
		Application.Quit();
		}
		/// <summary>
		/// Cancels the exit dialog by restoring the panels Exit hid.
		/// </summary>
		public void RestartApp()
			{
			soundObj.PlayButtonClickSound();
		MenuTitle.SetActive(true);
		ModesPanel.SetActive(true);
		sPillerSprite.SetActive(true);
		MainMenuPanel.SetActive(true);
		ExitDialogPanel.SetActive(false);
			}
	/// <summary>
	/// Polls once per frame until Unity Ads reports an ad ready, then shows it.
	/// </summary>
	IEnumerator  ShowUnityAdds()
		{
			// check if an ad is ready
			while ( !Advertisement.IsReady() )
				yield return null;
		
			// show an ad; here and for other platforms
			Advertisement.Show();
		}
	}
