/*
 * Auto-fires at whatever the screen centre points to: each frame a ray from the main camera's
 * viewport centre, up to 20 units long, checks the hit object's root tag, and an Enemy or MediKit
 * target turns the crosshair red, plays its animation and calls the player's GunHanddle.Shoot.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColliderDetection : MonoBehaviour
{
    public Image whiteCrossHair;
    private GameObject lvlHandler;
    private GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        lvlHandler=GameObject.Find("LevelHandler");
        player=lvlHandler.GetComponent<LevelHandler>().player;
    }
    /// <summary>
    /// Enabling this component also shows the crosshair image.
    /// </summary>
    private void OnEnable() {

      
        whiteCrossHair.gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
         Ray mRay = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
         RaycastHit mRayHit;
         if(Physics.Raycast(mRay,out mRayHit,20f))
         {
             if(mRayHit.transform.root.tag=="Enemy" || mRayHit.transform.root.tag=="MediKit")
             {
                 whiteCrossHair.color =Color.red;
                 whiteCrossHair.GetComponent<Animation>().Play("anim_cross");

                 player.GetComponent<GunHanddle>().Shoot();
             }
             else
             {
                 whiteCrossHair.color =Color.white;
                 whiteCrossHair.GetComponent<Animation>().Play("anim_cross2");
             }
         }
         else
         {
             // With nothing hit within 20 units only the colour resets; no crosshair animation is
             // played.
             whiteCrossHair.color =Color.white;
             
         }
    }
}
