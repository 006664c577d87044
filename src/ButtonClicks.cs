using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ButtonClicks : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
          
    }
    void OnClick() 
    {
        if(this.name=="btnFire") 
        { 
            GameObject.Find("Player").GetComponent<GunHanddle>().Shoot();
        }   
        else if(this.name=="btnSwitchGun") 
        {
           GameObject.Find("Player").GetComponent<GunHanddle>().SwitchGun();
        }
    }
}
