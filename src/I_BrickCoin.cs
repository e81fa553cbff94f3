/*
 * Coin block that pays out numberCoin coins, one per hit, each time adding score and a coin count
 * and bouncing. Once the count reaches zero its sprite becomes stone. An enemy standing on it is
 * tracked through collision enter and exit and is killed on each paying hit.
 */
using DG.Tweening;
using Rooster;
using UnityEngine;

public class I_BrickCoin : BaseItem, IBaseItem
{
    public int numberCoin;
    
    private GameObject enemy;
    
    public void Action()
    {
        // An exhausted block only reapplies the stone sprite and does nothing else.
        if (numberCoin <= 0)
        {
            M_Sprite.SetSprite(stone);
            return;
        }
        if (!hasAction)
        {
            hasAction = true;
            // Decremented before the bounce. With numberCoin = 2, the second hit leaves 0, and the
            // stone sprite appears when that bounce ends.
            --numberCoin;
            AddPoolCoin();
            EnemyDeath();
            LevelManager.Instance.UpdateScore(score);
            LevelManager.Instance.UpdateCoin();
            SoundUtils.P_Coin();
            trans.DOLocalMoveY(beginPosition.y + bounceHeight, timeTween).OnComplete(() =>
            {
                trans.DOLocalMoveY(beginPosition.y, timeTween).OnComplete(() =>
                {
                    // Hits are re-enabled only after the return tween, so each bounce pays exactly
                    // one coin.
                    hasAction = false;
                    if (numberCoin <= 0) M_Sprite.SetSprite(stone);
                });
            });
        }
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
    /// Checks the enemy types in a fixed order and calls Death1 on the first match. The enemy slot
    /// is not cleared here, only on collision exit.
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
