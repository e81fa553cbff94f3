using UnityEngine;
using Rooster;

/// <summary>
/// Star that moves sideways at twice the mushroom's speed and bounces off the ground.
/// </summary>
public class Star : BaseItem
{
    public LayerMask starMask;
    public int numberRays = 3;
    RayDirection rayDirection;
    Vector2 moveDirection;
    bool isMove;

	public void Move()
    {
        isMove = true;
        moveDirection = Vector2.right;
        rayDirection = RayDirection.Right;
    }

	void Update()
    {
        if (!isMove)
            return;

        // Moves at 2 units per second.
        trans.Translate(moveDirection * 2 * Time.deltaTime);

        for (int i = 0; i < numberRays; i++)
        {
            RoosterRayCast.RayCastCollider(box2D, i, numberRays, rayDirection, 0.08f, starMask, Color.black, delegate (Collider2D col)
            {
                if (col != null)
                {
                    rayDirection = rayDirection == RayDirection.Right ? RayDirection.Left : RayDirection.Right;
                    moveDirection = moveDirection == Vector2.right ? Vector2.left : Vector2.right;
                }
            }, true);

            // A ray that touches the ground bounces the star only while it is not rising, so forces
            // don't add up over rays and frames and landing always gives the same bounce height.
            RoosterRayCast.RayCastCollider(box2D, i, numberRays, RayDirection.Down, 0.08f, starMask, Color.black, delegate (Collider2D col)
            {
                if (col != null && rigid.velocity.y <= 0)
                {
                    AddStarForce();
                }
            }, true);
        }
    }

    void AddStarForce()
    {
        rigid.AddRelativeForce(new Vector2(0f, 50));
        // The force is applied at the next physics step, on top of this velocity.
        rigid.velocity = new Vector2(0, 3f);
    }

    public void Destroy()
    {
        isMove = false;
        rigid.isKinematic = true;
        // Goes back to the pool rather than being destroyed, so its state is reset here for reuse.
        PoolUtils.Despawn(trans);
    }
}
