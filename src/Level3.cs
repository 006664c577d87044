/*
 * Places the player and spawns one random enemy at marker 0. From two seconds on, once per second,
 * it adds a random enemy at a random marker.
 */
using UnityEngine;

public class Level3 : MonoBehaviour
{
    public GameObject myPlayer, newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;

    int totalEnemiesGenerated;

    // Use this for initialization
    void Start ()
    {

	}
    
    void OnEnable()
    {
        totalEnemiesGenerated = 0;
        myPlayer.transform.position = newLocation.transform.position;
        myPlayer.transform.rotation = newLocation.transform.localRotation;

      
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
        InvokeRepeating("EnemyGenrator", 2, 1);


    }
    // Update is called once per frame
    void Update()
    {

    }

    void EnemyGenrator()
    {
        GameObject[] totalEnemies= GameObject.FindGameObjectsWithTag("Enemy");
        // An enemy is added only when fewer than two objects tagged "Enemy" exist and fewer than
        // five have been added since OnEnable reset the counter.
        if (totalEnemies.Length < 2&& totalEnemiesGenerated<5)
        {
            totalEnemiesGenerated++;
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);
        }
    }
}
