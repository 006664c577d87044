/*
 * Shows indicator14, places the player and spawns two random enemies at markers 0 and 1. After
 * five seconds, EEE adds the slander prefab and two more enemies. From five seconds on, every two
 * seconds, EnemyGenrator adds one enemy while fewer than two objects tagged "Enemy" exist, up to
 * six extra enemies.
 */
using UnityEngine;

public class Level14 : MonoBehaviour
{
    public GameObject myPlayer, newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;

    int totalEnemiesGenerated;
    public GameObject indicator14,slanderPos;
    bool isSlanderGenerated;
    public GameObject slander;

    // Use this for initialization
    void Start ()
    {

    }
    void OnEnable()
    {
        indicator14.SetActive(true);
        isSlanderGenerated = false;
        totalEnemiesGenerated = 0;
        myPlayer.transform.position = newLocation.transform.position; ;
        myPlayer.transform.rotation = newLocation.transform.localRotation;


        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[1].transform.position, Quaternion.identity);
        // EEE runs once per enable and spawns the slander without checking isSlanderGenerated.
        Invoke("EEE", 5);

        InvokeRepeating("EnemyGenrator", 5, 2);


    }
    // Update is called once per frame
    void Update()
    {

    }

    void EnemyGenrator()
    {
        GameObject[] totalEnemies = GameObject.FindGameObjectsWithTag("Enemy");
        if (totalEnemies.Length < 2 && totalEnemiesGenerated < 6)
        {
            totalEnemiesGenerated++;


            // Spawn markers are drawn only from index 3 upward. With six markers the index is 3, 4
            // or 5, so markers 0 to 2 are used only by the scripted spawns.
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[Random.Range(3, allPositions.Length)].transform.position, Quaternion.identity);
        }
    }

    void EEE()
    {
        Instantiate(slander, slanderPos.transform.position, Quaternion.identity);
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[2].transform.position, Quaternion.identity);
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[3].transform.position, Quaternion.identity);
       
    }
}
