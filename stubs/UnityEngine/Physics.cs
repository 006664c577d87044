// Stand-in for the Unity engine's physics and navigation (Collider, SphereCollider,
// CharacterController, Rigidbody, Physics, Camera, the old NavMeshAgent/NavMesh API): not Unity.
// Every collider is a sphere around its object; agents walk straight on the ground (x, z).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Raycast and OverlapSphere scan the colliders of active objects by radius. Simulate walks
    /// each agent straight at its target and moves each Rigidbody by its velocity.
    /// </summary>
    public abstract class Collider : Component
    {
        public bool isTrigger;
        internal abstract float Radius { get; }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }

        /// <summary>
        /// Moves straight through everything, and no collision flags are returned; Unity's Move
        /// slides against colliders and returns CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion) { transform.position += motion; }
    }

    public class Rigidbody : Component
    {
        internal Vector3 velocity;

        /// <summary>A force over one physics step of 0.02 s on a mass of 1, as Unity's default force mode.</summary>
        public void AddForce(Vector3 force) { velocity += force * 0.02f; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public struct NavMeshHit
    {
        public Vector3 position;
        public bool hit;
    }

    public static class NavMesh
    {
        /// <summary>The ground is the plane y = 0.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            // maxDistance and areaMask are ignored and it always succeeds; Unity's returns false
            // when no mesh point lies within maxDistance.
            hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z), hit = true };
            return true;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 target;
        bool hasTarget, stopped;

        public Vector3 destination { get { return target; } set { target = value; hasTarget = true; } }

        public float remainingDistance { get { return hasTarget ? Flat(target - transform.position).magnitude : 0f; } }

        public bool SetDestination(Vector3 point) { destination = point; return true; }

        public void Stop(bool stopUpdates) { stopped = true; }

        public void Resume() { stopped = false; }

        static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0, v.z); }

        internal void Walk(float dt)
        {
            if (!hasTarget || stopped || !enabled) return;
            Vector3 way = Flat(target - transform.position);
            float step = Math.Min(speed * dt, way.magnitude);
            if (step <= 0) return;
            transform.rotation = Quaternion.LookRotation(way);
            transform.position += way.normalized * step;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                return Host.SceneObjects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        /// <summary>The ray from the camera along its forward (the scripts ask for the centre).</summary>
        public Ray ViewportPointToRay(Vector3 point) { return new Ray(transform.position, transform.forward); }
    }

    public static class Physics
    {
        internal static IEnumerable<Collider> Live()
        {
            return Host.SceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => !c.destroyed);
        }

        internal static bool Overlap(Collider a, Collider b)
        {
            return Vector3.Distance(a.transform.position, b.transform.position) <= a.Radius + b.Radius;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

        /// <summary>The nearest non-trigger collider on the ray, skipping those the ray starts inside.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            foreach (Collider c in Live().Where(c => !c.isTrigger))
            {
                Vector3 toCentre = c.transform.position - ray.origin;
                float r = c.Radius;
                if (toCentre.magnitude <= r) continue;
                float along = Vector3.Dot(toCentre, ray.direction);
                float miss2 = Vector3.Dot(toCentre, toCentre) - along * along;
                if (along < 0 || miss2 > r * r) continue;
                float distance = along - (float)Math.Sqrt(r * r - miss2);
                if (distance <= maxDistance && distance < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = distance, point = ray.origin + ray.direction * distance };
            }
            return hitInfo.collider != null;
        }

        /// <summary>The colliders touching the sphere, in the order their objects were made.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Live().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.Radius).ToArray();
        }

        internal static void Simulate(float dt)
        {
            foreach (GameObject g in Host.SceneObjects.Where(g => g.activeInHierarchy))
            {
                g.GetComponent<NavMeshAgent>()?.Walk(dt);
                Rigidbody body = g.GetComponent<Rigidbody>();
                // No gravity, drag or collision acts here, so velocity changes only through
                // AddForce; Unity applies gravity to a Rigidbody unless useGravity is off.
                if (body != null) g.transform.position += body.velocity * dt;
            }
        }
    }
}
