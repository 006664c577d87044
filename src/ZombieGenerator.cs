/*
 * Every 2 seconds after a 2-second delay, spawns a zombie at a random navmesh point within
 * walkRadius of this object while at most two Enemy-tagged objects exist, so the count tops out at
 * three.
 */
using UnityEngine;
public class ZombieGenerator : MonoBehaviour
{
    public float walkRadius;
    public GameObject zombie;
     // Use this for initialization
     void Start ()
     {
         InvokeRepeating("G",2f,2f);
     }
     
     // Update is called once per frame
     void Update ()
     {
         
     }
    
     
     Vector3 GetRandomPoint()
     {
         Vector3 randomDirection = Random.insideUnitSphere * walkRadius;
         randomDirection += this.transform.position;
         NavMeshHit hit;
         // Area mask 1 limits the snap to the first navmesh area.
         NavMesh.SamplePosition(randomDirection,out hit,walkRadius,1);
         return hit.position;
     }
    
    void G()
    {
        GameObject[] totalenemies = GameObject.FindGameObjectsWithTag("Enemy");
        if(totalenemies.Length<=2)
        {
              Vector3 point=GetRandomPoint();
        Instantiate(zombie,point,Quaternion.identity);
        }
    }
    }
