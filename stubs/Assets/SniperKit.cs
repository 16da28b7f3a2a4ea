// Stand-ins for the sniper kit (not the kit itself): a bullet, the part of a body a bullet hits, and
// the hit points of what it hits.
using UnityEngine;

public class AS_Bullet : MonoBehaviour
{
    public float Damage;
    public float HitForce;
}

public class AS_BulletHiter : MonoBehaviour
{
    public GameObject RootObject;

    // plays the impact sound at the point (printed)
    public void AddAudio(Vector3 point)
    {
        Debug.Log("Sound: impact at " + point);
    }

    // the bullet ends here
    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        Destroy(bullet.gameObject);
    }
}

public class Status : MonoBehaviour
{
    public float hitPoints = 100f;

    public void ApplyDamage(float damage, Vector3 force, int suffix)
    {
        hitPoints -= damage;
    }
}
