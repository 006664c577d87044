/*
 * Shakes the object for one second of game time after each enable: every frame its local position
 * is set to a random offset from where it stood when enabled, then that position is restored and
 * the component disables itself.
 */
using UnityEngine;

public class CameraShakee : MonoBehaviour
{
    public bool isInjured;
    private float t;
    private bool isParticalExecute;
    private int rand;
    private Vector3 restPosition;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Re-enabling resets the timer and rest position, so each enable starts a new shake.
    /// </summary>
    private void OnEnable() {
        isParticalExecute=false;
        rand=UnityEngine.Random.Range(2,6);
        isInjured=true;
        t=1f;
        restPosition=transform.localPosition;
    }

    void Update()
    {
   
        if (isInjured == true && t > 0)
        {             
             t -= Time.deltaTime;
           
            float x = UnityEngine.Random.Range(0.7f, -0.5f);
            float y = UnityEngine.Random.Range(0.4f, -0.5f);
            float z = UnityEngine.Random.Range(0.5f, -0.5f);
            transform.localPosition = restPosition + new Vector3(x, y, z);
        }
      
       
        if (t <= 0)
        {
            transform.localPosition = restPosition;
            GetComponent<CameraShakee>().enabled =false;
        }

    }
}
