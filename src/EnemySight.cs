/*
 * Each frame casts a ray toward the player and, when the first thing hit is tagged Player and the
 * player lies within 30 degrees of this object's forward, logs that it is in front.
 */
using UnityEngine;

public class EnemySight : MonoBehaviour
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
            
    }

    // Update is called once per frame
    void Update()
    {
            RaycastHit mRayHit;
            Vector3 forwardDir = player.transform.position - transform.position;
            if (Physics.Raycast(transform.position, forwardDir, out mRayHit)){
                if(mRayHit.transform.tag == "Player")
                {

                }
            }
        // Vector3.Angle is unsigned, so the 30-degree limit forms a 60-degree cone around forward.
        float angle = Vector3.Angle(transform.forward, player.transform.position-transform.position);
        
        RaycastHit hit;
        if(Physics.Raycast(transform.position,player.transform.position-transform.position,out hit))
        {

            // Logs whatever collider blocks the line to the player, every frame.
            print(hit.collider.gameObject.name);
            Debug.DrawLine(transform.position, hit.point);
            if(hit.transform.tag=="Player")
            {
                if(angle<30f)
                {
                    print("its in front");
                }
            }
        }
    }
}
