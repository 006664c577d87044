/*
 * Drives an endless-style level with two spawn paths. EnemyGenrator runs every 0.1 seconds and
 * adds an enemy whenever fewer than two objects tagged "Enemy" exist, sometimes also adding the
 * slander. Update counts down gameTimer and adds one extra enemy each time it expires, shortening
 * the next wait. After 30 timed spawns it cancels the top-up loop.
 */
using UnityEngine;

public class Level15 : MonoBehaviour
{
    public GameObject myPlayer, newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;

    int totalEnemiesGenerated;
    public GameObject slanderPos;
    bool isSlanderGenerated;
    public GameObject slander;

     public float gameTimer=10;
    public float increasingRateValue=0.01f;

    // Use this for initialization
    void Start()
    {


    }
    void OnEnable()
    {
        newLocation.SetActive(true);
        isSlanderGenerated = false;
        totalEnemiesGenerated = 0;
        myPlayer.transform.position = newLocation.transform.position; ;
        myPlayer.transform.rotation = newLocation.transform.localRotation;

        // A 0.1 second repeat makes the top-up respond almost at once when the enemy count drops.
        InvokeRepeating("EnemyGenrator", 0.1f, 0.1f);


    }

    void EnemyGenrator()
    {
        GameObject[] totalEnemies = GameObject.FindGameObjectsWithTag("Enemy");
        if (totalEnemies.Length < 2)
        { int cnt = Random.Range(2, 7);
            if (cnt == 5)
            {
                Instantiate(slander, slanderPos.transform.position, Quaternion.identity);
            }

            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // gameTimer and increasingRateValue are not reset in OnEnable, so re-enabling keeps the
        // shortened interval while the spawn count starts again from zero.
        gameTimer -= Time.deltaTime;

        if (gameTimer <= 0&& totalEnemiesGenerated<30)
        {
            totalEnemiesGenerated++;
            increasingRateValue++;
            // After the k-th timed spawn, increasingRateValue is 0.01 + k, so the next wait is
            // 11.99 - k seconds: 10.99, then 9.99, and so on. From the tenth spawn on, the clamp
            // below holds the wait at 2 seconds.
            gameTimer = 12-increasingRateValue;
            if (gameTimer <= 2)
            {
                gameTimer = 2;
            }
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[Random.Range(0, allPositions.Length)].transform.position, Quaternion.identity);
        }
        else if(totalEnemiesGenerated>=30)
        {
            CancelInvoke("EnemyGenrator");
        }
       

    }
}
