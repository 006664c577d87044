/*
 * On enable moves the player to newLocation and spawns three random enemies at the first three
 * positions. Then, each second after a 2-second delay, it adds one at the position farthest from
 * the camera while fewer than four enemies are alive, up to ten extra.
 */
using UnityEngine;

public class lvl10 : MonoBehaviour
{
    public GameObject myPlayer;
    public GameObject newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;
    public GameObject[] zombieDogs;
    // Start is called before the first frame update
    int totalEnemiesGenerated;
    void Start()
    {
        
    }

     void OnEnable()
    {
        totalEnemiesGenerated=0;
        myPlayer.transform.position=newLocation.transform.position;
        myPlayer.transform.rotation=newLocation.transform.localRotation;
        Instantiate(myEnemy[Random.Range(0,myEnemy.Length)],allPositions[0].transform.position,Quaternion.identity);
        Instantiate(myEnemy[Random.Range(0,myEnemy.Length)],allPositions[1].transform.position,Quaternion.identity);
        Instantiate(myEnemy[Random.Range(0,myEnemy.Length)],allPositions[2].transform.position,Quaternion.identity);
        InvokeRepeating("EnemyGenrator",2f,1f);
    }

    void Update()
    {
        
    }
    void EnemyGenrator()
    {
        GameObject[] totalenemies = GameObject.FindGameObjectsWithTag("Enemy");
        // The counter covers only these top-ups, so at most 13 enemies spawn in total.
        if(totalenemies.Length<4 && totalEnemiesGenerated<10)
        {
            totalEnemiesGenerated++;
             int farthestIndex=GetFarthestPositionIndex();
            Instantiate(myEnemy[Random.Range(0,myEnemy.Length)],allPositions[farthestIndex].transform.position,Quaternion.identity);
        }
    }
    int GetFarthestPositionIndex()
    {
        // Starting at 1 with >= means ties go to the later index and, if every position is within
        // 1 unit, index 0 is returned; distances 5, 12, 12 give index 2.
        float maxDistance= 1.0f;
        int index=0;
        for (int counter = 0; counter < allPositions.Length; counter++)
        {
            float distance = Vector3.Distance(allPositions[counter].transform.position, Camera.main.transform.position);
            if(distance >= maxDistance){
               maxDistance = distance;
               index = counter;
            }
        }
        return index;
    }
}
