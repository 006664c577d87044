/*
 * On enable, reads the saved level and volume from PlayerPrefs and switches on that level's own
 * component, looked up by type name; for any level but 1 it also shows the gun view and enables
 * scoring and crosshair auto-fire.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScriptEnabler : MonoBehaviour
{
    public string[] classesName;
   private GameObject lvlHandler;
    private GameObject gunView;
    private GameObject fpsMain;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnEnable() {
        lvlHandler=GameObject.Find("LevelHandler");
        gunView=lvlHandler.GetComponent<LevelHandler>().gunView;
        fpsMain=lvlHandler.GetComponent<LevelHandler>().fpsMain;
        int selected_level = PlayerPrefs.GetInt("SelectedLevel",1);
        EnableDesiredScript(selected_level);
        if(selected_level!=1)
        {
            gunView.SetActive(true);
            lvlHandler.GetComponent<ScoreScript>().enabled=true;
            fpsMain.GetComponent<ColliderDetection>().enabled=true;
        }
    }
    /// <summary>
    /// Levels are 1-based: level 3 enables the component named in classesName[2].
    /// </summary>
    void EnableDesiredScript(int levelNum)
    {
        (GetComponent(classesName[levelNum-1]) as MonoBehaviour).enabled=true;
        // SoundValue falls back to 1, full volume, when never saved.
        AudioListener.volume=PlayerPrefs.GetFloat("SoundValue" ,1);
    }
}
