/*
 * Each time the component is enabled, moves the player to newLocation and spawns one enemy at each
 * of markers 0, 1 and 2. Each prefab is picked independently at random, so the same prefab can
 * appear more than once. There is no further spawning.
 */
using UnityEngine;

public class Level4 : MonoBehaviour
{
    public GameObject myPlayer, newLocation;
    public GameObject[] allPositions;
    public GameObject[] myEnemy;
  


	// Use this for initialization
	void Start ()
    {
	
	}

    void OnEnable()
    {
        myPlayer.transform.position = newLocation.transform.position;
        myPlayer.transform.rotation = newLocation.transform.localRotation;

      
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[0].transform.position, Quaternion.identity);
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[1].transform.position, Quaternion.identity);
        Instantiate(myEnemy[Random.Range(0, myEnemy.Length)], allPositions[2].transform.position, Quaternion.identity);
    }
    // Update is called once per frame
    void Update ()
    {
	
	}
}
