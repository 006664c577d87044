/*
 * Spawns one random enemy at the first position on enable, then each second after a 2-second delay
 * adds one at a random position while fewer than two enemies are alive, up to five extra, six in
 * all.
 */
using UnityEngine;

public class lvl11 : MonoBehaviour
{
    public GameObject[] allPositions;
    public GameObject[] myEnemy ;
    int totalEnemiesGenerated;
    // Start is called before the first frame update
    void Start()
    {
        
    }

     void OnEnable()
    {
        totalEnemiesGenerated=0;
        Instantiate(myEnemy[Random.Range(0,myEnemy.Length)],allPositions[0].transform.position,Quaternion.identity);
        InvokeRepeating("EnemyGenrator",2f,1f);
    }

    void Update()
    {
        
    }
    void EnemyGenrator()
    {
        GameObject[] totalenemies = GameObject.FindGameObjectsWithTag("Enemy");
        if(totalenemies.Length<2 && totalEnemiesGenerated<5)
        {
            totalEnemiesGenerated++;
            Instantiate(myEnemy[Random.Range(0,myEnemy.Length)],allPositions[Random.Range(0,allPositions.Length)].transform.position,Quaternion.identity);
        }
    }
}
