/*
 * Each time the component is enabled, moves the player to the newLocation marker and runs a fixed,
 * timed spawn sequence. Two enemies appear at once, EnemyGenrator adds three more after six
 * seconds, and EE adds two more five seconds after that.
 */
using UnityEngine;

public class Level12 : MonoBehaviour
{
    public GameObject myPlayer,newLocation;
    public GameObject[] allPositions;
    public GameObject myEnemy,myEnemy2,myEnemy3,slander;
  

	// Use this for initialization
	void Start ()
    {
      

	}

    void OnEnable()
    {

        myPlayer.transform.position = newLocation.transform.position;
        myPlayer.transform.rotation = newLocation.transform.localRotation;


        Instantiate(myEnemy, allPositions[0].transform.position, Quaternion.identity);
        Instantiate(myEnemy2, allPositions[1].transform.position, Quaternion.identity);
        Invoke("EnemyGenrator", 6);
       
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void EnemyGenrator()
    {
        Instantiate(myEnemy2, allPositions[3].transform.position, Quaternion.identity);
        Instantiate(myEnemy, allPositions[4].transform.position, Quaternion.identity);
        // The integer Random.Range excludes its upper bound, so only the first Length minus 3
        // markers can be picked. With six markers the index is 0, 1 or 2.
        Instantiate(slander, allPositions[Random.Range(0, allPositions.Length - 3)].transform.position, Quaternion.identity);
        // allPositions needs at least six entries, because EE uses index 5.
        Invoke("EE", 5);
    }

    void EE()
    {
        Instantiate(myEnemy, allPositions[4].transform.position, Quaternion.identity);
        Instantiate(myEnemy3, allPositions[5].transform.position, Quaternion.identity);
    }
}
