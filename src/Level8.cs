/*
 * Places the player and spawns myEnemy 0 and 1 at markers 0 and 1. Three seconds later, EnemyGen
 * spawns enemies 2 and 3 at markers 3 and 4 and starts checking every three seconds. Once fewer
 * than two objects tagged "Enemy" remain, Repeatt releases a final wave of four random enemies and
 * stops itself.
 */
using UnityEngine;

public class Level8 : MonoBehaviour
{
    public GameObject myPlayer, newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;
    int enemiesGenerated;
    // Use this for initialization
    void Start ()
    {

	}
    void OnEnable()
    {
        enemiesGenerated = 0;
        myPlayer.transform.position = newLocation.transform.position;
        myPlayer.transform.rotation = newLocation.transform.localRotation;


        Instantiate(myEnemy[0], allPositions[0].transform.position, Quaternion.identity);
        Instantiate(myEnemy[1], allPositions[1].transform.position, Quaternion.identity);
        Invoke("EnemyGen", 3);
    }
    // Update is called once per frame
    void Update()
    {

    }
    void EnemyGen()
    {
        // Marker 2 is skipped here. This spawn uses markers 3 and 4, and the final wave uses
        // markers 5 to 7, so allPositions needs at least eight entries.
        Instantiate(myEnemy[2], allPositions[3].transform.position, Quaternion.identity);
        Instantiate(myEnemy[3], allPositions[4].transform.position, Quaternion.identity);
        InvokeRepeating("Repeatt", 1, 3);
    }

    void Repeatt()
    {
        GameObject[] totalEnemies;
        totalEnemies = GameObject.FindGameObjectsWithTag("Enemy");

        if (totalEnemies.Length < 2)
        {
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[5].transform.position, Quaternion.identity);
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[6].transform.position, Quaternion.identity);

            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[7].transform.position, Quaternion.identity);
            // Two of the four wave enemies share marker 7.
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[7].transform.position, Quaternion.identity);
            // Cancelling here makes the wave a single event per EnemyGen call.
            CancelInvoke("Repeatt");
        }
    }
}
