/*
 * Moves a spawned mushroom sideways once Move is called and reverses it when side rays hit
 * something. Destroy adds its score to the level and removes the object.
 */
using UnityEngine;
using Rooster;

public class Mushroom : BaseItem
{
    public I_TypeMushroom type;
    /// <summary>
    /// Number of side rays cast across the box2D each frame.
    /// </summary>
    public int numberRays = 3;

    public LayerMask mushroomMask;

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

        // Speed is one unit per second in the current direction.
        trans.Translate(moveDirection * Time.deltaTime);

        for (int i = 0; i < numberRays; i++)
        {
            // A ray reaching mushroomMask within 0.08 flips both the ray side and the move
            // direction.
            RoosterRayCast.RayCastCollider(box2D, i, numberRays, rayDirection, 0.08f, mushroomMask, Color.black, delegate (Collider2D col)
            {
                if (col != null)
                {
                    rayDirection = rayDirection == RayDirection.Right ? RayDirection.Left : RayDirection.Right;
                    moveDirection = moveDirection == Vector2.right ? Vector2.left : Vector2.right;
                }
            }, true);
        }
    }

	public bool IsMushroomLife()
    {
        return type == I_TypeMushroom.Life;
    }

    public bool IsMushroomPoison()
    {
        return type == I_TypeMushroom.Poison;
    }

    public void Destroy()
    {
        LevelManager.Instance.UpdateScore(score);
        // Only a poison mushroom shows floating score text; both kinds add score.
        if (IsMushroomPoison())
        {
            HudText.ShowScore(trans, score);
        }
        rigid.isKinematic = true;
        // This calls Object.Destroy on the GameObject, not this parameterless Destroy method.
        Destroy(gameObject);
    }
}
