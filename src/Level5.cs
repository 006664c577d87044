using UnityEngine;

public class Level5 : MonoBehaviour
{
    public GameObject myPlayer, newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;
    public GameObject[]zombieDogs;

    int totalEnemiesGenerated;

    public GameObject indicator;
    public GameObject salnderPos;
    public GameObject slander,alertDialogCylinder,alertDialogMp5Gun;
    public GameObject mp5Gun,alertArrow;
    bool isMp5AlertShown;

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Shows the indicator, decides whether the MP5 pickup and its arrow appear, places the player
    /// and spawns three random enemies plus the slander. Two timed calls fire after four seconds:
    /// EnemyG adds one more enemy, and DialogGenerator shows the cylinder hint. Markers up to index
    /// 8 are used, so allPositions needs at least nine entries.
    /// </summary>
    void OnEnable()
    {
      
        indicator.SetActive(true);
        isMp5AlertShown = false;
        // This must run after the flag is cleared, because Mp5CheckerMethod may set the flag to
        // true to suppress the MP5 alert.
        Mp5CheckerMethod();
        totalEnemiesGenerated = 0;
        myPlayer.transform.position = newLocation.transform.position;
        myPlayer.transform.rotation = newLocation.transform.localRotation;

        Invoke("EnemyG", 4);
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[7].transform.position, Quaternion.identity);
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[8].transform.position, Quaternion.identity);


        Instantiate(slander, salnderPos.transform.position, Quaternion.identity);




        // From two seconds on, once per second, EnemyGenrator tops up enemies.
        InvokeRepeating("EnemyGenrator", 2, 1);

        Invoke("DialogGenerator", 4);
      
    

    }
    // Update is called once per frame
    void Update()
    {
        // While the MP5 pickup is active, the player coming within 10 units shows its alert once
        // and sets Time.timeScale to 0. Resuming the game is left to whatever closes the dialog.
        if (mp5Gun.activeInHierarchy)
        {
            float dis;
            dis = Vector3.Distance(mp5Gun.transform.position,myPlayer.transform.position);
            if (dis <= 10&&isMp5AlertShown==false)
            {




                isMp5AlertShown = true;
                alertDialogMp5Gun.SetActive(true);
                Time.timeScale = 0;

            }

         }
    }

    void EnemyGenrator()
    {
        GameObject[] totalEnemies = GameObject.FindGameObjectsWithTag("Enemy");
        
        // At most three top-ups per enable, each made only while fewer than two objects tagged
        // "Enemy" exist.
        if (totalEnemies.Length < 2 && totalEnemiesGenerated < 3)

        {
            totalEnemiesGenerated++;

            int farthestIndex = GetFarthestPositionIndex();
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[farthestIndex].transform.position, Quaternion.identity);

            // Only the third top-up passes this check, adding a random zombie dog at the same
            // farthest marker.
            if (totalEnemiesGenerated > 2)
            {
                Instantiate(zombieDogs[Random.Range(0, zombieDogs.Length)], allPositions[farthestIndex].transform.position, Quaternion.identity);
            }

            
        }
    }

    /// <summary>
    /// Works the same way as the farthest-marker search in Level17. The start value of 1 excludes
    /// markers within one unit, and a tie goes to the later index.
    /// </summary>
    int GetFarthestPositionIndex()
    {
        float maxDistance = 1;
        int index = 0;
        for(int i=0; i<allPositions.Length; i++)
        {
            float distance;
            distance = Vector3.Distance(allPositions[i].transform.position, Camera.main.transform.position);

            if (distance >= maxDistance)
            {
                maxDistance = distance;
                index = i;
            }
        }
        return index;
    }

    void DialogGenerator()
    {
        // The flag is a string in PlayerPrefs with "False" as the default, so the hint shows only
        // on the first run. After that it stays stored as "True".
        string val = PlayerPrefs.GetString("CylinderAlertDialog", "False");

        if (val == "False")
        {
            alertDialogCylinder.SetActive(true);
            PlayerPrefs.SetString("CylinderAlertDialog", "True");
            Time.timeScale = 0;
        }
    }

    void Mp5CheckerMethod()
    {
      // A missing key reads as 0, which shows the pickup and its arrow. Any other value marks the
      // MP5 alert as already shown, so Update never raises it.
      int mp5Available=  PlayerPrefs.GetInt("MP5_AnimAvailable",0);
        if (mp5Available == 0)
        {
            alertArrow.SetActive(true);
            mp5Gun.SetActive(true);
        }
        else
        {
            isMp5AlertShown = true;
        }
        print("Alert dialog"+isMp5AlertShown);
    }

    void EnemyG()
    {
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[2].transform.position, Quaternion.identity);
    }
    
}
