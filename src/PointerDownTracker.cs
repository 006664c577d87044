/*
 * Turns a UI press into a held flag: pointer down sets it, pointer up clears it, and every frame
 * its value is passed to the player's FPSController.Jump.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class PointerDownTracker : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	/// <summary>
	/// Static, so all instances share one flag and any release clears it.
	/// </summary>
	public static bool pointerDown = false;
	private GameObject lvlHandler;
	private GameObject player;
	private GunHanddle gunHandleObj;
	private GameObject myGun;
	void Start()
	{
		lvlHandler = GameObject.Find("LevelHandler");
		player = lvlHandler.GetComponent<LevelHandler>().player;
	}
    public void OnPointerDown(PointerEventData eventData)
    {
        pointerDown = true;
   

		}
  
    public void OnPointerUp(PointerEventData eventData)
    {
        pointerDown = false;
   
    }
	void Update()
	{

		if (pointerDown)
		{
			
			print("DOWN");
			player.GetComponent<FPSController>().Jump(pointerDown);
			
		}
		
		else
		{
			player.GetComponent<FPSController>().Jump(pointerDown);
		
		}
	}
}
