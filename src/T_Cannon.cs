/*
 * Fires pooled cannon bullets every fireRate seconds after Start enables firing.
 */
using UnityEngine;
using Rooster;

public class T_Cannon : BaseTrap
{
    public float fireRate = 0.4f;
    float nextTime;
    public Transform gunTip;
    bool isFire = false;

    void Start()
    {
        isFire = true;
    }

    void Update()
    {
        // nextTime starts at 0, so the first shot fires on the first Update after Start.
        if (Time.time>nextTime && isFire)
        {
            nextTime = Time.time + fireRate;
            Fire();
        }
    }

    void Fire()
    {
        anim.Play();
        BulletCannon bullet = PoolUtils.Spawn<BulletCannon>("Pool_BulletCannon", gunTip.position, Quaternion.identity);
        // A negative x scale, meaning a mirrored cannon, fires right; the default scale fires
        // left.
        if (trans.localScale.x < 0)
        {
            bullet.Move(Vector2.right);
        }
        else
        {
            bullet.Move(Vector2.left);
        }
    }
}
