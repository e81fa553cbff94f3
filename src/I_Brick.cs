/*
 * Handles a breakable block hit from below. A small player only makes it bounce; any other player
 * size shatters it into four pooled fragments, and the block then destroys itself. The collision
 * and trigger callbacks remember the last enemy or coin touching the block. Action calls
 * EnemyDeath so that occupant is killed or collected before the block reacts. The inherited
 * hasAction flag blocks re-entry until the bounce tweens finish; on the breaking path it is never
 * reset, because the object is destroyed after timeAction.
 */
using System;
using DG.Tweening;
using Rooster;
using UnityEngine;

public class I_Brick : BaseItem, IBaseItem
{

    /// <summary>
    /// Last enemy or Coin item seen touching the block. EnemyDeath clears it after use, and
    /// OnCollisionExit2D clears it only for enemies.
    /// </summary>
    private GameObject enemy;

    public void Action()
    {
        // Small-player path: the block moves up by bounceHeight and back, each leg taking
        // timeTween. hasAction is cleared only when the second tween completes, so hits during the
        // bounce are ignored.
        if (Mario.Instance.marioPlayer.IsSmall() && !hasAction)
            {
                EnemyDeath();
                hasAction = true;
                SoundUtils.P_Bump();
                trans.DOLocalMoveY(beginPosition.y + bounceHeight, timeTween).OnComplete(() =>
                {
                    trans.DOLocalMoveY(beginPosition.y, timeTween).OnComplete(() =>
                    {
                        hasAction = false;
                    });
                });
                return;
            }
            
            // Reached only for a player that is not small; the block breaks unless a bounce or
            // break is already running.
            if (hasAction) return;
            hasAction = true;
            EnemyDeath();
            SoundUtils.P_BreakBlock();
            // Fragments are spawned only after timeAction. Two are pushed upward and outward and
            // two downward, left and right, using pools 1 to 4.
            Run.After(timeAction, () =>
            {
                AddBreak(2, new Vector2(-50, 50), new Vector2(-2, 4));
                AddBreak(4, new Vector2(50, 50), new Vector2(2, 4));
                AddBreak(3, new Vector2(-20, -20), new Vector2(-2, -2));
                AddBreak(1, new Vector2(20, -20), new Vector2(2, -2));
                Destroy(this.gameObject);
            });
    }

    private void AddBreak(int i, Vector2 force, Vector2 velocity)
    {
        // The pool name is built from the index, so AddBreak(2, ...) spawns from "Pool_Break_2".
        // Each fragment is returned to its pool after 2 seconds.
        Rigidbody2D breakRigid = PoolUtils.Spawn<Rigidbody2D>("Pool_Break_" + i, trans.position,
            Quaternion.identity);
        breakRigid.AddRelativeForce(force);
        breakRigid.velocity = velocity;
        breakRigid.AddTorque(60);
        PoolUtils.Despawn(breakRigid.transform, 2f);
    }

    public override void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.CompareTag("E_Enemy"))
        {
            enemy = col.gameObject;
        }
        else if (col.collider.CompareTag("I_Item"))
        {
            // Only items that carry a Coin component are recorded; other I_Item objects are
            // ignored.
            if (col.collider.GetComponent(typeof(Coin)))
            {
                enemy = col.gameObject;
            }
        }
    }
    
    public override void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("I_Item"))
        {
            if (col.GetComponent(typeof(Coin)))
            {
                enemy = col.gameObject;
            }
        }
    }
    
    /// <summary>
    /// Clears only enemies, so a recorded coin stays until EnemyDeath uses it.
    /// </summary>
    public override void OnCollisionExit2D(Collision2D col)
    {
        if (col.collider.CompareTag("E_Enemy"))
        {
            enemy = null;
        }
    }

    /// <summary>
    /// Calls Death1 on the first enemy type that matches, in a fixed order, or Action1 on a coin
    /// that is still active. It then clears the slot so the same occupant is not hit twice.
    /// </summary>
    private void EnemyDeath()
    {
        if(enemy == null) return;
        if (enemy.GetComponent(typeof(E_Nam)))
        {
            enemy.GetComponent<E_Nam>().Death1();
        }
        else if (enemy.GetComponent(typeof(E_Ech)))
        {
            enemy.GetComponent<E_Ech>().Death1();
        }
        else if (enemy.GetComponent(typeof(E_Nhim)))
        {
            enemy.GetComponent<E_Nhim>().Death1();
        }
        else if (enemy.GetComponent(typeof(E_Rua)))
        {
            enemy.GetComponent<E_Rua>().Death1();
        }
        else if (enemy.GetComponent(typeof(E_RuaNemRiu)))
        {
            enemy.GetComponent<E_RuaNemRiu>().Death1();
        }
        else if(enemy.GetComponent(typeof(Coin)))
        {
            if(enemy.activeSelf) enemy.GetComponent<Coin>().Action1();
        }
        enemy = null;
    }
}
