/*
 * Places the player, spawns three random enemies at markers 0 to 2, and then keeps up to four
 * objects tagged "Enemy" alive. It tops them up every 0.1 seconds from markers 3 onward. Update
 * adds a timed extra enemy whenever gameTimer expires, ten times in all. After the tenth, it
 * cancels the top-up loop and no further enemies are generated.
 */
using UnityEngine;

public class Level16 : MonoBehaviour
{
    public GameObject myPlayer, newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;

    int totalEnemiesGenerated;
    public GameObject slanderPos;
    bool isSlanderGenerated;
    public GameObject slander;

    public float gameTimer = 6;
    public float increasingRateValue = 0.05f;
    // Use this for initialization
    void Start ()
    {


    }
    void OnEnable()
    {
        newLocation.SetActive(true);
        isSlanderGenerated = false;
        totalEnemiesGenerated = 0;
        myPlayer.transform.position = newLocation.transform.position; ;
        myPlayer.transform.rotation = newLocation.transform.localRotation;

        // The first tick comes 0.1 seconds later, so the three enemies spawned below are already
        // counted by the tag search.
        InvokeRepeating("EnemyGenrator", 0.1f, 0.1f);

        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[1].transform.position, Quaternion.identity);
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[2].transform.position, Quaternion.identity);

    }

    void EnemyGenrator()
    {
        GameObject[] totalEnemies = GameObject.FindGameObjectsWithTag("Enemy");
        if (totalEnemies.Length < 4)
        {
          


            // Random.Range(3, Length) picks from marker 3 up to the last one. allPositions
            // therefore needs more than three entries.
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[Random.Range(3, allPositions.Length)].transform.position, Quaternion.identity);
        }
    }
    // Update is called once per frame
    void Update()
    {
        gameTimer -= Time.deltaTime;
        // Logs the remaining time every frame.
        print(gameTimer);

        if (gameTimer <= 0 && totalEnemiesGenerated < 10)
        {
            totalEnemiesGenerated++;
            increasingRateValue++;
            // Starting from 0.05, the k-th timed spawn gives a wait of 11.95 - k seconds: 10.95,
            // 9.95, and so on. The tenth would give 1.95, which the clamp raises to 2. The first
            // wait is the initial gameTimer of 6.
            gameTimer = 12 - increasingRateValue;
            if (gameTimer <= 2)
            {
                gameTimer = 2;
            }
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[Random.Range(3, allPositions.Length)].transform.position, Quaternion.identity);
        }
        else if (totalEnemiesGenerated >= 10)
        {
            // Reached on the frame after the tenth timed spawn. The call repeats every later
            // frame, which only cancels again.
            CancelInvoke("EnemyGenrator");
        }


    }
}
