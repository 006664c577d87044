// Stand-ins for the bought FPS kit (GunHanddle, Gun, FPSController, FPSInputController, AS_Bullet,
// AS_BulletHiter, AS_ActionCamera, AS_RagdollReplace) and the on-screen Joystick: plain
// replacements written from the game's calls, not the kit's code.
using UnityEngine;

/// <summary>The player's guns: fires the shown one along the camera, switches among those bought.</summary>
public class GunHanddle : MonoBehaviour
{
    public GameObject[] Guns;

    int Shown()
    {
        for (int i = 0; i < Guns.Length; i++) if (Guns[i].activeInHierarchy) return i;
        return -1;
    }

    /// <summary>At most once per the gun's interval: a ray from the main camera; a hit goes to the
    /// AS_BulletHiter on the collider's object or its nearest parent.</summary>
    public void Shoot()
    {
        int shown = Shown();
        if (shown < 0) return;
        Gun gun = Guns[shown].GetComponent<Gun>();
        if (Time.time < gun.nextFire) return;
        gun.nextFire = Time.time + gun.fireInterval;
        Transform eye = Camera.main.transform;
        RaycastHit hit;
        if (!Physics.Raycast(eye.position, eye.forward, out hit)) return;
        for (Transform t = hit.collider.transform; t != null; t = t.parent)
        {
            AS_BulletHiter hiter = t.GetComponent<AS_BulletHiter>();
            if (hiter != null) { hiter.OnHit(hit, Guns[shown].GetComponent<AS_Bullet>()); return; }
        }
    }

    /// <summary>Shows the next gun whose "&lt;name&gt;Available" is 1 (the first gun always).</summary>
    public void SwitchGun()
    {
        int shown = Shown();
        for (int step = 1; step <= Guns.Length; step++)
        {
            int next = (shown + step) % Guns.Length;
            if (next != 0 && PlayerPrefs.GetInt(Guns[next].name + "Available", 0) != 1) continue;
            for (int i = 0; i < Guns.Length; i++) Guns[i].SetActive(i == next);
            return;
        }
    }
}

public class Gun : MonoBehaviour
{
    public bool Zooming;
    public float fireInterval = 0.2f;
    internal float nextFire;
}

public class AS_Bullet : MonoBehaviour
{
    public int Damage = 50;
    public float HitForce = 10;
}

public class AS_BulletHiter : MonoBehaviour
{
    public AudioClip hitClip;

    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet) { }

    public void AddAudio(Vector3 point) { AudioSource.PlayClipAtPoint(hitClip, point); }
}

/// <summary>Turns the player (yaw) and its camera (pitch); jumps when on the ground.</summary>
public class FPSController : MonoBehaviour
{
    public float jumpSpeed = 5, gravity = 15;
    float pitch, rise, ground;
    bool jumping;

    public void Aim(Vector2 delta)
    {
        transform.Rotate(0, delta.x, 0);
        pitch -= delta.y;
        Camera eye = GetComponentInChildren<Camera>();
        if (eye != null) eye.transform.localRotation = Quaternion.Euler(pitch, 0, 0);
    }

    public void Jump(bool jump)
    {
        if (!jump || jumping) return;
        jumping = true;
        ground = transform.position.y;
        rise = jumpSpeed;
    }

    void Update()
    {
        if (!jumping) return;
        rise -= gravity * Time.deltaTime;
        Vector3 p = transform.position;
        p.y += rise * Time.deltaTime;
        if (p.y <= ground) { p.y = ground; jumping = false; }
        transform.position = p;
    }
}

/// <summary>Empty: its enabled flag is the player's input being on.</summary>
public class FPSInputController : MonoBehaviour { }

public class AS_ActionCamera : MonoBehaviour { }

public class AS_RagdollReplace : MonoBehaviour { }

/// <summary>The on-screen joystick; the host sets its position (-1..1 on each axis).</summary>
public class Joystick : MonoBehaviour
{
    public Vector2 position;
}
