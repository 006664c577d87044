/*
 * Each time the component is enabled, moves the player to newLocation and spawns three enemies at
 * markers 0, 3 and 4. EnemyGenrator adds two more at markers 1 and 2 two seconds later, so
 * allPositions needs at least five entries.
 */
using UnityEngine;

public class Level2 : MonoBehaviour
{
    public GameObject myPlayer, newLocation;
    public GameObject[] allPositions;
    public GameObject myEnemy,myEnemy22;
 

	// Use this for initialization
	void Start ()
    {

	}
    void OnEnable()
    {

        myPlayer.transform.position = newLocation.transform.position;
        // The rotation comes from the marker's local rotation, which equals its world rotation
        // only when no parent rotates it.
        myPlayer.transform.rotation = newLocation.transform.localRotation;


        Instantiate(myEnemy, allPositions[0].transform.position, Quaternion.identity);
        Instantiate(myEnemy, allPositions[3].transform.position, Quaternion.identity);
        Instantiate(myEnemy22, allPositions[4].transform.position, Quaternion.identity);
        Invoke("EnemyGenrator",2);
       

    }
    // Update is called once per frame
    void Update()
    {

    }
    void EnemyGenrator()
    {
        // Runs once per enable, with no check on how many enemies remain.
        Instantiate(myEnemy, allPositions[1].transform.position, Quaternion.identity);
        Instantiate(myEnemy22, allPositions[2].transform.position, Quaternion.identity);
    }
}
