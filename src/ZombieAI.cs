/*
 * Chases the main camera with a NavMeshAgent whose destination is refreshed each second, and
 * attacks on contact through an Animator. After a one-second start delay, an Enemy-tagged zombie
 * within 2 units slows to 0.2, sets isAttack and drains 0.1 player health per second while showing
 * the blood image; farther away it returns to agentSpeed and clears isAttack.
 */
using UnityEngine;

public class ZombieAI : MonoBehaviour
{
     private NavMeshAgent agent;
     private bool isGameStart;
     public float agentSpeed=1f;
     private  Animator anim;
         private GameObject lvlHandler;
    private GameObject myPlayer;
    private PlayerHealth playerHealthObj;
    private GameObject redBloodImage;
    private float healthDecreaseRatioTime;
    // Start is called before the first frame update
    void Start()
    {
        // Countdown to the next health tick; it is reset only when a tick fires, so partial time
        // spent in range carries over between contacts.
        healthDecreaseRatioTime=1f;
        agent=GetComponent<NavMeshAgent>();
        anim=GetComponent<Animator>();
        isGameStart=false;
        Invoke("GameStarter",1f);
        agent.transform.LookAt(Camera.main.transform.position);
        agent.destination=Camera.main.transform.position;
        InvokeRepeating("FollowMainCamera",1f,1f);
        lvlHandler=GameObject.Find("LevelHandler");
        myPlayer=lvlHandler.GetComponent<LevelHandler>().player;
        playerHealthObj=myPlayer.GetComponent<PlayerHealth>();
        redBloodImage=lvlHandler.GetComponent<LevelHandler>().bloodImage;
    }

    // Update is called once per frame
    void Update()
    {
        if(isGameStart==true)
        {
            
            if( agent.remainingDistance<=2f && this.tag=="Enemy") 
            {
                
                agent.speed=0.2f;
                 healthDecreaseRatioTime-=Time.deltaTime;
                 if(healthDecreaseRatioTime<=0f)
                   {
                    // Example: 2.5 s in range ticks twice, at 1 s and 2 s, for 0.2 health in
                    // total.
                    playerHealthObj.DecreasePlayerHealth(0.1f);
                    healthDecreaseRatioTime=1f;
                    redBloodImage.SetActive(true);
                 }
                 anim.SetBool("isAttack",true);
             }
            else if( agent.remainingDistance>2f && this.tag=="Enemy") 
            {
                agent.speed=agentSpeed;
                anim.SetBool("isAttack",false);
             }
            
           
        }
    }

    void GameStarter()
    {
        isGameStart=true;
    }
    void FollowMainCamera()
    {
       agent.destination=Camera.main.transform.position;
    }
}
