/*
 * Single-use block. On its hit it pays one coin, kills an enemy on top, and switches on the
 * level's vine object through LevelManager, then bounces and turns to stone. hasAction stays true
 * afterwards, so only the first hit counts.
 */
using DG.Tweening;
using Rooster;
using UnityEngine;

public class I_BrickTree : BaseItem, IBaseItem
{
    private GameObject enemy;

    public void Action()
    {
        if (hasAction) return;
        hasAction = true;
        AddPoolCoin();
        EnemyDeath();
        // The vine object is held by LevelManager; this block only activates it and never
        // deactivates it.
        LevelManager.Instance.vine.SetActive(true);
        LevelManager.Instance.UpdateScore(score);
        LevelManager.Instance.UpdateCoin();
        SoundUtils.P_Coin();
        trans.DOLocalMoveY(beginPosition.y + bounceHeight, timeTween).OnComplete(() =>
        {
            trans.DOLocalMoveY(beginPosition.y, timeTween).OnComplete(() =>
            {
                // The stone sprite is applied only after the bounce returns, so the block keeps
                // its look while it moves.
                M_Sprite.SetSprite(stone);
            });
        });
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
    /// Same enemy check order as the other blocks; the slot is not cleared here.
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
