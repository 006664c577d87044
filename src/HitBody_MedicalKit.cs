/*
 * Bullet-hit handler for the medical kit: passes the bullet's damage and push force to
 * Status_MedicalKit when present, then plays hit audio and runs the base handling.
 */
using UnityEngine;

public class HitBody_MedicalKit : AS_BulletHiter {
	
	public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
	
		if(gameObject.GetComponent<Status_MedicalKit>())
		gameObject.GetComponent<Status_MedicalKit>().ApplyDamage
		(
			bullet.Damage, 
			((bullet.transform.forward) * bullet.HitForce), 
			Random.Range(0, 2) // Respons Animation Choice
		);
		AddAudio(hit.point);
	    base.OnHit(hit, bullet);
	}
}
