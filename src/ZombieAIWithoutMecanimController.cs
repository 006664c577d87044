/*
 * Runs the same camera chase as the Animator version, but drives legacy Animation clips in three
 * distance bands. Start runs on first enable, which can come from PlayerCheckerr or from a hit
 * through status_withOutMecanim. Within miniMumattackDistance the agent stops, plays the attack
 * clip and drains 0.1 player health per second; up to 8 units it runs at agentRunSpeed; beyond 8
 * it walks at agentSpeed. Every band also requires the Enemy tag, so an untagged corpse is left
 * untouched.
 */
using UnityEngine;

public class ZombieAIWithoutMecanimController : MonoBehaviour
{
     private NavMeshAgent agent;
     private bool isGameStart;
     private float healthDecreaseRatioTime;
     public float startingAnimationSpeed=1f;
     public string walkAnimationName;
     public string runAnimationName;
     public string attackAnimationName;
     public float agentSpeed=1f;
     public float agentRunSpeed=3f;
     public float miniMumattackDistance;
     private  GameObject lvlHandler;
    private GameObject myPlayer;
    private GameObject redBloodImage;
    private PlayerHealth playerHealthObj;
    // Start is called before the first frame update
    void Start()
    {
        healthDecreaseRatioTime=1f;
     
        agent=GetComponent<NavMeshAgent>();
        isGameStart=false;
        Invoke("GameStarter",1f);
        agent.transform.LookAt(Camera.main.transform.position);
        agent.destination=Camera.main.transform.position;
        InvokeRepeating("FollowMainCamera",1f,1f);
        // Only the walk clip's speed is changed; the run and attack clips keep their own.
        GetComponent<Animation>()[walkAnimationName].speed=startingAnimationSpeed;
       lvlHandler=GameObject.Find("LevelHandler");
        myPlayer=lvlHandler.GetComponent<LevelHandler>().player;
         redBloodImage=lvlHandler.GetComponent<LevelHandler>().bloodImage;
        playerHealthObj=myPlayer.GetComponent<PlayerHealth>();
    }

    // Update is called once per frame
    void Update()
    {
        if(isGameStart==true)
        {
            
            // Example with a minimum of 1.5: a distance of 1 attacks, 5 runs, exactly 8 still runs
            // and 10 walks.
            if( agent.remainingDistance<=miniMumattackDistance && this.tag=="Enemy") 
            {
                GetComponent<Animation>().CrossFade(attackAnimationName);
                // Stop and zero speed here are undone by Resume and a new speed in the other
                // bands.
                agent.Stop(true);
                agent.speed=0;
                 healthDecreaseRatioTime-=Time.deltaTime;
                   if(healthDecreaseRatioTime<=0f)
                   {
                    playerHealthObj.DecreasePlayerHealth(0.1f);
                    healthDecreaseRatioTime=1f;
                     redBloodImage.SetActive(true);
                    }
             // Integer range 2 to 4: a 3 plays anim_Plaer on the Player one time in three,
             // otherwise anim_player2, rerolled every frame of the attack.
             int rand=Random.Range(2,5);
             if(rand==3)
             {
                 GameObject.Find("Player").GetComponent<Animation>().Play("anim_Plaer");
             }
             else
             {
                 GameObject.Find("Player").GetComponent<Animation>().Play("anim_player2");
             }
             }
            else if( agent.remainingDistance>miniMumattackDistance && agent.remainingDistance<=8f && this.tag=="Enemy") 
            {
                agent.Resume();
                agent.speed=agentRunSpeed;
                GetComponent<Animation>().CrossFade(runAnimationName);
             }
            else if( agent.remainingDistance>8f && this.tag=="Enemy") 
            {
                agent.Resume();
                agent.speed=agentSpeed;
                GetComponent<Animation>().CrossFade(walkAnimationName);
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
