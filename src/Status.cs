/*
 * Health and death for Animator-driven enemies. Each damage method subtracts from hp, ignores
 * calls once hp is at or below zero, and on reaching zero runs Dead or, for headshots,
 * DeadWithHeadShot, which also awards 10 points and shows a label. Death fires the death1 trigger,
 * plays the death sound, untags the root, halts the NavMeshAgent when type is Attach, may drop a
 * med kit and destroys the root after 4 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class Status : MonoBehaviour
{
	public GameObject[] deadbody;
	public AudioClip[] hitsound;
	private NavMeshAgent agent;
	private Vector3 velositydamage;
	private GameObject levelHandlerObj;
	private Text headShotLabel;
	private ScoreScript scoreObj;
	private SoundPlayerScript soundObj;
	private Animator anim;
	public Navmeshh type;
	private AS_ActionCamera actioncam;
	private AS_RagdollReplace ragdollReplace;
	public int hp = 100;
	public enum Navmeshh
	{
		Attach,
		Detach
	}
	void Start()
	{
		levelHandlerObj = GameObject.Find("LevelHandler");
		headShotLabel = levelHandlerObj.GetComponent<LevelHandler>().HeadShotText;
		scoreObj = levelHandlerObj.GetComponent<ScoreScript>();
		soundObj = levelHandlerObj.GetComponent<SoundPlayerScript>();
		anim = transform.root.gameObject.GetComponent<Animator>();
		agent = transform.root.gameObject.GetComponent<NavMeshAgent>();
	}
	public void ApplyDamage(int damage, Vector3 velosity)
	{
		// The guard keeps later hits on a corpse from rerunning the death path; for example hp 100
		// hit for 40 three times goes 60, 20, -20 and dies on the third.
		if (this.hp <= 0)
		{
			return;
		}
		this.hp -= damage;
		velositydamage = velosity;
		if (this.hp <= 0)
		{
			Dead(UnityEngine.Random.Range(0, deadbody.Length));
		}
	}
	public void ApplyDamage(int damage, Vector3 velosity, int deadIndex)
	{
		if (this.hp <= 0)
		{
			return;
		}
		this.hp -= damage;
		
		velositydamage = velosity;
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
		soundObj.PlayEnemyDeathSound();
		anim.SetTrigger("death1");
		// Untagging drops the corpse from FindGameObjectsWithTag("Enemy") counts and from
		// ColliderDetection's root-tag check during the 4-second delay.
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
		soundObj.PlayEnemyDeathSound();
		anim.SetTrigger("death1");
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
			// Integer Random.Range excludes the max, so with one other enemy it picks from 2 to 7
			// and hits 5 one time in six; more enemies lower the odds.
			int num = UnityEngine.Random.Range(2, (totalEnemies.Length) + 7);
			if (num == 5)
			{
				scoreObj.isMediKitGenerated = true;
				Instantiate(Resources.Load("med_kit") as GameObject, transform.position, Quaternion.identity);
			}
		}
	}
}
