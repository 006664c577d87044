/*
 * Turns a bullet hit into damage on this object's Status component, using the head-shot call when
 * the struck collider is tagged Head, then plays the hit clip at the impact point and runs the
 * base handler.
 */
using System;
using UnityEngine;
      public class HitBody : AS_BulletHiter
    {
        public override void OnHit(RaycastHit hit, AS_Bullet bullet)
        {

            if (gameObject.GetComponent<Status>())
            {

                if (hit.collider.tag == "Head")
                {
                    
                    // Random.Range with int arguments excludes the upper bound, so the last
                    // argument is 0 or 1.
                    gameObject.GetComponent<Status>().ApplyDamageWithHeadShot(bullet.Damage,bullet.transform.forward * bullet.HitForce,UnityEngine.Random.Range(0,2));
                }
                else
                {
                 
                    gameObject.GetComponent<Status>().ApplyDamage(bullet.Damage,bullet.transform.forward * bullet.HitForce,UnityEngine.Random.Range(0,2));
                }
              
            }
           AddAudio(hit.point);
            base.OnHit(hit, bullet);
          
        }
    }
