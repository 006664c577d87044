/*
 * Places the player, spawns three random enemies and one slander, then tops the level up once per
 * second from the two-second mark. An enemy is added while fewer than five objects tagged "Enemy"
 * exist, up to eight extra enemies. Each one appears at the marker farthest from the main camera.
 * The sixth extra enemy also brings a second slander.
 */
using UnityEngine;

public class Level17 : MonoBehaviour
{
    public GameObject myPlayer, newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;

    int totalEnemiesGenerated;
    public GameObject salnderPos;
    public GameObject slander;
    // Use this for initialization
    void Start ()
    {

	}
    void OnEnable()
    {
       

        
        totalEnemiesGenerated = 0;
        myPlayer.transform.position = newLocation.transform.position; ;
        myPlayer.transform.rotation = newLocation.transform.localRotation;

        
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[1].transform.position, Quaternion.identity);
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[2].transform.position, Quaternion.identity);

        Instantiate(slander, salnderPos.transform.position, Quaternion.identity);

        InvokeRepeating("EnemyGenrator", 2, 1);


    }
    // Update is called once per frame
    void Update()
    {

    }

    void EnemyGenrator()
    {
        GameObject[] totalEnemies = GameObject.FindGameObjectsWithTag("Enemy");
        // totalEnemiesGenerated is reset in OnEnable, so the limit of eight applies per enable.
        if (totalEnemies.Length < 5 && totalEnemiesGenerated < 8)
        {
            totalEnemiesGenerated++;

            int farthestIndex = GetFarthestPositionIndex();
            Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[farthestIndex].transform.position, Quaternion.identity);

            // The counter was incremented above, so this matches the sixth top-up exactly once.
            if (totalEnemiesGenerated == 6)
            {
                Instantiate(slander, salnderPos.transform.position, Quaternion.identity);
            }

          
        }
    }
    /// <summary>
    /// Returns the index of the marker farthest from Camera.main by straight-line distance.
    /// </summary>
    int GetFarthestPositionIndex()
    {
        // Starting at 1 means markers closer than one unit are never chosen. If every marker is
        // that close, index 0 is returned.
        float maxDistance = 1;
        int index = 0;
        for (int i = 0; i < allPositions.Length; i++)
        {
            float distance;
            distance = Vector3.Distance(allPositions[i].transform.position, Camera.main.transform.position);

            // Using >= lets a later marker win a tie. With distances 5, 12 and 12, the result is
            // index 2.
            if (distance >= maxDistance)
            {
                maxDistance = distance;
                index = i;
            }
        }
        return index;
    }
}
