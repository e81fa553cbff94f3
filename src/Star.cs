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

            // Every ray that touches the ground resets the upward velocity to 3, so landing always
            // gives the same bounce height.
            RoosterRayCast.RayCastCollider(box2D, i, numberRays, RayDirection.Down, 0.08f, starMask, Color.black, delegate (Collider2D col)
            {
                if (col != null)
                {
                    AddStarForce();
                }
            }, true);
        }
    }

    void AddStarForce()
    {
        rigid.AddRelativeForce(new Vector2(0f, 50));
        // Setting the velocity overrides the force added just before it.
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
