/*
 * Moves an enemy toward the main camera with a NavMeshAgent, retargeting every 0.3 seconds while
 * it stays tagged Enemy, and turns it toward the Player-tagged object each frame. Within 10 units
 * of remaining path it stops and raycasts at the player, enabling its child EnemyFire only when
 * the ray hits the player directly; farther away it resumes at speed 2 with the running animation.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {

	NavMeshAgent agent;
	GameObject playerTarget;
	SphereCollider col;
	public GameObject firePoint;
	bool isReadyForFire;
	// Use this for initialization
	void Start () {
		isReadyForFire = false;
		playerTarget = GameObject.FindGameObjectWithTag ("Player");
		col = GetComponent<SphereCollider> ();
		agent = GetComponent<NavMeshAgent> ();
		InvokeRepeating ("ChangeDestination", 0.3f, 0.3f);
		agent.SetDestination (Camera.main.transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 rayToTarget=playerTarget.transform.position-transform.position;
		// Using Time.deltaTime as the Slerp fraction covers that share of the remaining angle each
		// frame, so the turn slows as it nears the player.
		transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(playerTarget.transform.position-transform.position),Time.deltaTime*1f);
		if(agent.remainingDistance<=10)
		{
			agent.Stop(true);
			agent.speed=0;

			{
				RaycastHit hit;
				if(Physics.Raycast(transform.position,rayToTarget,out hit))
				{

					Debug.DrawLine(transform.position,hit.point);
					if(hit.transform.tag=="Player")
					{
						print("Firing");
						GetComponent<Animation>().CrossFade("Fire_standing",0.3f);
						GetComponentInChildren<EnemyFire>().enabled=true;
					}
					else
					{
						print("stop Firing");
						GetComponentInChildren<EnemyFire>().enabled=false;
						// The ready pose is cross-faded only the first time the ray is blocked,
						// because the flag is never cleared.
						if(!isReadyForFire)
						{
						GetComponent<Animation>().CrossFade("FireReady_standing",0.3f);
							isReadyForFire=true;
						}
					}
				}
			}
		}
		else if(agent.remainingDistance>10)
		{
			agent.Resume();
			agent.speed=2;
			GetComponent<Animation>().CrossFade("Fire_Runing",0.3f);
		}
	}

	void ChangeDestination()
	{
		if(tag=="Enemy")
		{
			agent.destination=Camera.main.transform.position;
		}
		else
		{
			CancelInvoke("ChangeDestination");
		}
	}
}
