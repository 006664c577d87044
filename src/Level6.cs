/*
 * Each time the component is enabled, moves the player to newLocation and spawns five fixed
 * enemies, pairing myEnemy[i] with marker i for i from 0 to 4. Both arrays therefore need at least
 * five entries, and nothing random or timed follows.
 */
using UnityEngine;

public class Level6 : MonoBehaviour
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


        Instantiate(myEnemy[0], allPositions[0].transform.position, Quaternion.identity);
        Instantiate(myEnemy[1], allPositions[1].transform.position, Quaternion.identity);
        Instantiate(myEnemy[2], allPositions[2].transform.position, Quaternion.identity);
        Instantiate(myEnemy[3], allPositions[3].transform.position, Quaternion.identity);
        Instantiate(myEnemy[4], allPositions[4].transform.position, Quaternion.identity);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
