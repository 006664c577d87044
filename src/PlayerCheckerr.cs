/*
 * Keeps a zombie dormant until the main camera comes within 25 units or 5 seconds pass, whichever
 * is first, then crossfades the alert clip, enables ZombieAIWithoutMecanimController and disables
 * itself.
 */
using UnityEngine;

public class PlayerCheckerr : MonoBehaviour
{
    public string alerAnimationName;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("DisableThisScript",5f);
    }

    // Update is called once per frame
    void Update()
    {
        float dist=Vector3.Distance(transform.position,Camera.main.transform.position);
        if(dist<=25f)
        {
            // Invoke still fires on a disabled component, so the pending timer is cancelled to
            // stop the handover running twice.
            CancelInvoke("DisableThisScript");
            GetComponent<Animation>().CrossFade(alerAnimationName);
            GetComponent<ZombieAIWithoutMecanimController>().enabled=true;
            GetComponent<PlayerCheckerr>().enabled=false;
        }
    }
    private void DisableThisScript()
    {
            GetComponent<Animation>().CrossFade(alerAnimationName);
            GetComponent<ZombieAIWithoutMecanimController>().enabled=true;
            GetComponent<PlayerCheckerr>().enabled=false;
    }
}
