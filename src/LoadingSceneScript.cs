using UnityEngine;

/// <summary>
/// Scene 6: loads the scene that LevelSelectionHandler saved under NextSceneToLoad.
/// </summary>
public class LoadingSceneScript : MonoBehaviour {

	void Start () {
	Application.LoadLevel(PlayerPrefs.GetInt("NextSceneToLoad", 4));
	}
}
