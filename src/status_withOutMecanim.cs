/*
 * Health and death for legacy-Animation enemies, following the same flow as Status. Damage calls
 * after hp reaches zero are ignored. Reaching zero plays a random death clip and the death sound,
 * untags the root, halts the agent when type is Attach, may drop a med kit and destroys the root
 * after 4 seconds; headshots also add 10 points and show the label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class status_withOutMecanim : MonoBehaviour
{
	public GameObject[] deadbody;
	public AudioClip[] hitsound;
	private NavMeshAgent agent;
	private Vector3 velositydamage;
	private GameObject levelHandlerObj;
	private Text headShotLabel;
        public  string [] deathAnimationName;
	public  string [] getHitAnimationName;
	private SoundPlayerScript soundObj;
	private ScoreScript scoreObj;
	private Animation anim;
	public Navmeshh type;
	public int hp = 100;
	public enum Navmeshh
	{
		Attach,
		Detach
	}
	void Start()
	{
		levelHandlerObj=GameObject.Find("LevelHandler");
		headShotLabel=levelHandlerObj.GetComponent<LevelHandler>().HeadShotText;
		soundObj=levelHandlerObj.GetComponent<SoundPlayerScript>();
		scoreObj=levelHandlerObj.GetComponent<ScoreScript>();
		anim=transform.root.gameObject.GetComponent<Animation>();
		agent=transform.root.gameObject.GetComponent<NavMeshAgent>();
	}
	public void ApplyDamage(int damage, Vector3 velosity,int deadIndex)
	{
		
		// This runs before the hp guard, so any body hit, even after death, enables the zombie's
		// AI; the headshot path does not do this.
		transform.root.gameObject.GetComponent<ZombieAIWithoutMecanimController>().enabled=true;
		if (this.hp <= 0)
		{
			return;
		}
		this.hp -= damage;

		velositydamage = velosity;
		// Hit reactions need hp still above 200 after the hit: with hp 300, a 50 hit leaves 250
		// and plays a clip, while the default of 100 never does.
		if(hp>200)
		{
			anim.Play(getHitAnimationName[UnityEngine.Random.Range(0,getHitAnimationName.Length)]);
		}
		if (this.hp <= 0)
		{
			Dead(deadIndex);
		}
	}
	public void ApplyDamageWithHeadShot(int damage, Vector3 velosity, int deadIndex)
	{
		if (this.hp <= 0)
		{
			return;
		}
		this.hp -= damage;

		velositydamage = velosity;
		if (this.hp <= 0)
		{
			DeadWithHeadShot(deadIndex);
		}
	}
	public void Dead(int index)
	{
		this.hp = 0;
		anim.CrossFade(deathAnimationName[UnityEngine.Random.Range(0,deathAnimationName.Length)]);
		soundObj.PlayEnemyDeathSound();
		transform.root.gameObject.tag = "Untagged";
		if (type == Navmeshh.Attach)
		{
			agent.speed = 0;
			agent.Stop(true);
		}
		else if (type == Navmeshh.Detach)
		{
		}
		MedicalKitGenerator();
		Destroy(transform.root.gameObject, 4f);
	}
	public void DeadWithHeadShot(int index)
	{
		print("Head");
		headShotLabel.gameObject.SetActive(true);
		headShotLabel.text = "+10 Headshot";
		scoreObj.myScore += 10;
		anim.CrossFade(deathAnimationName[UnityEngine.Random.Range(0,deathAnimationName.Length)]);
		soundObj.PlayEnemyDeathSound();
	
		transform.root.gameObject.tag = "Untagged";
		if (type == Navmeshh.Attach)
		{
			agent.speed = 0;
			agent.Stop(true);
		}
		else if (type == Navmeshh.Detach)
		{
		}
		MedicalKitGenerator();
		Destroy(transform.root.gameObject, 4f);
	}
	public void MedicalKitGenerator()
	{
		GameObject[] totalEnemies = GameObject.FindGameObjectsWithTag("Enemy");
		if (totalEnemies.Length > 0)
		{
			// Same odds as Status: with three other enemies Range(2,10) gives eight values, so a
			// kit drops one time in eight.
			int  num = UnityEngine.Random.Range(2, (totalEnemies.Length) + 7);
			if (num == 5)
			{
				scoreObj.isMediKitGenerated=true;
				Instantiate(Resources.Load("med_kit") as GameObject, transform.position, Quaternion.identity);
			}
		}
	}
}
