/*
 * On enable spawns four enemies, myEnemy[0] at positions 0 and 1 and myEnemy[1] at positions 2 and
 * 3, so it needs at least two prefabs and four positions.
 */
using UnityEngine;

public class lvl1 : MonoBehaviour
{
    public GameObject[] allPositions;
    public GameObject[] myEnemy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnEnable()
    {
        Instantiate(myEnemy[0],allPositions[0].transform.position,Quaternion.identity);
        Instantiate(myEnemy[0],allPositions[1].transform.position,Quaternion.identity);
        Instantiate(myEnemy[1],allPositions[2].transform.position,Quaternion.identity);
        Instantiate(myEnemy[1],allPositions[3].transform.position,Quaternion.identity);
        }

    void Update()
    {
        
    }
}
