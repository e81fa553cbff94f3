/*
 * Single-use block that, when hit, kills an enemy on top, bounces, then spawns a star from
 * "Pool_Star" and turns to stone. The star is created only after the up and down tweens complete.
 * Because hasAction stays true, every later hit returns immediately.
 */
using System;
using DG.Tweening;
using Rooster;
using UnityEngine;

public class I_CoinStar : BaseItem, IBaseItem
{
    private GameObject enemy;

    public void Action()
    {
        if (hasAction) return;
        hasAction = true;
        EnemyDeath();
        trans.DOLocalMoveY(beginPosition.y + bounceHeight, timeTween).OnComplete(() =>
        {
            SoundUtils.P_PowerUpAppear();
            trans.DOLocalMoveY(beginPosition.y, timeTween).OnComplete(() =>
            {
                // Created in the completion of the downward tween, so the star starts at the
                // block's rest position.
                AddStar();
            });
        });
    }

    private void AddStar()
    {
        Rigidbody2D rigid = PoolUtils.Spawn<Rigidbody2D>(
            "Pool_Star", 
            trans.position, 
            Quaternion.identity);
        // Kinematic during its 0.54 rise over one second, then handed to physics and Star.Move.
        rigid.transform.DOLocalMoveY(rigid.transform.position.y + 0.54f, 1f).OnComplete(() =>
        {
            rigid.isKinematic = false;
            rigid.GetComponent<Star>().Move();
        });
        M_Sprite.SetSprite(stone);
    }

    public override void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.CompareTag("E_Enemy"))
        {
            enemy = col.gameObject;
        }
    }

    public override void OnCollisionExit2D(Collision2D col)
    {
        if (col.collider.CompareTag("E_Enemy"))
        {
            enemy = null;
        }
    }
    
    /// <summary>
    /// Calls Death1 on the first matching enemy type; the slot stays set until collision exit.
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
    }
}
