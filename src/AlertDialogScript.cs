using UnityEngine;
using UnityEngine.UI;
public class AlertDialogScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void StopGameNow()
    {
        print("Stop");
        Time.timeScale=0;
    }
    public void PlayGameNow()
    {
        Time.timeScale=1;
         print("Play");
    }
}
