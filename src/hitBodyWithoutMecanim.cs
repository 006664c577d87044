/*
 * Routes a bullet hit on a body part to the status_withOutMecanim on the same object, if there is
 * one. Head-tagged colliders take the headshot path and others take normal damage, with force
 * along the bullet's forward times HitForce and a death index of 0 or 1. Hit audio and base
 * handling follow either way.
 */
using System;
using UnityEngine;
      public class hitBodyWithoutMecanim : AS_BulletHiter
    {
        public override void OnHit(RaycastHit hit, AS_Bullet bullet)
        {

            if (gameObject.GetComponent<status_withOutMecanim>())
            {

                if (hit.collider.tag == "Head")
                {
                    
                    gameObject.GetComponent<status_withOutMecanim>().ApplyDamageWithHeadShot(bullet.Damage,bullet.transform.forward * bullet.HitForce,UnityEngine.Random.Range(0,2));
                }
                else
                {
                 
                    gameObject.GetComponent<status_withOutMecanim>().ApplyDamage(bullet.Damage,bullet.transform.forward * bullet.HitForce,UnityEngine.Random.Range(0,2));
                }
              
            }
           AddAudio(hit.point);
            base.OnHit(hit, bullet);
          
        }
    }
