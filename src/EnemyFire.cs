/*
 * While enabled on an object whose root is tagged Enemy, fires a bullet 0.4 s after enabling and
 * every 0.7 s after that, pushed along the root's forward with force 500 and destroyed after 2 s.
 */
using UnityEngine;

public class EnemyFire : MonoBehaviour
{
    public GameObject bullet;
    public float speed;
    private Rigidbody clone;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnEnable() {
       if(transform.root.tag=="Enemy")
       {
            InvokeRepeating("KK",0.4f,0.7f);  
       }
       else
       {
           CancelInvoke("KK");
       }
    }
    /// <summary>
    /// Cancelling here keeps repeated enables from stacking several firing schedules.
    /// </summary>
    private void OnDisable()
   {
        CancelInvoke("KK");
    }
    void KK()
    {
            GameObject obj = Instantiate(bullet, transform.position, transform.root.rotation) as GameObject;
            obj.GetComponent<Rigidbody>().AddForce(transform.root.forward*500);
            Destroy(obj,2f);
    }
    
}
