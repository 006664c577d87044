/*
 * Holds hit points for a medical kit or, when the root object is named Slander(Clone), an
 * exploding enemy. ApplyDamage ignores hits once hp is at or below zero and calls Dead when a hit
 * brings it there. Dead either kills every Enemy-rooted collider within 15 units and shakes the
 * camera, or starts the player's health refill; either way the root object is untagged and
 * destroyed.
 */
using UnityEngine;

public class Status_MedicalKit : MonoBehaviour {
	
	public GameObject[] deadbody;
    private NavMeshAgent agent;
    public int hp = 100;
	private Vector3 velositydamage;
	public AudioClip[] hitsound;
    private GameObject levelHandlerObj;
	private GameObject playerObj;
	private PlayerHealth playerHealthObj;
	private SoundPlayerScript soundObj;
    void Start()
    {
	levelHandlerObj = GameObject.Find("LevelHandler");
	soundObj = levelHandlerObj.GetComponent<SoundPlayerScript>();
	playerObj = levelHandlerObj.GetComponent<LevelHandler>().player;
	playerHealthObj = playerObj.GetComponent<PlayerHealth>();
    }
    public void ApplyDamage(int damage, Vector3 velosity, int deadIndex)
    {
        // Stops hits that arrive after death from calling Dead again.
        if (hp <= 0)
            return;
     
        hp -= damage;
    
        velositydamage = velosity;
	
        if (hp <= 0)
        {
            Dead(deadIndex);
        }
    }    
    	public void Dead(int index)
		{
		if(transform.root.gameObject.name == "Slander(Clone)")
		{
		soundObj.PlaySlanderExplosionSound();
		GameObject.Find("FPSCamera").GetComponent<CameraShakee>().enabled = true;
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, 15);
		foreach(Collider hitCollider in hitColliders)
			{
			if(hitCollider.transform.root.tag == "Enemy")
			{
			// Each enemy collider found is killed through Status when one is in its children,
			// otherwise through status_withOutMecanim.
			if(hitCollider.GetComponentInChildren<Status>())
			{
			hitCollider.GetComponentInChildren<Status>().Dead(0);
			}
			else
			{
			hitCollider.GetComponentInChildren<status_withOutMecanim>().Dead(0);
			}
			}
			
			}
		}
		else
		{
		playerHealthObj.isMediKitGet =true;
		soundObj.PlayMediKitHit();
		}
			// The tag changes at once while Destroy waits until the frame ends, so tag searches
			// later this frame no longer count this object.
			transform.root.gameObject.tag = "Untagged";
			Destroy(transform.root.gameObject);
		}

}
