/*
 * Multi-coin block. Each hit while coins remain pays one coin, adds score, plays a sound and
 * bounces; after numberCoin reaches zero it shows the stone sprite. Collision enter remembers an
 * enemy or a Coin item touching the block, and each paying hit kills or collects it through
 * EnemyDeath. Hits are ignored while hasAction is set, which lasts for the whole up-and-down
 * bounce.
 */
using DG.Tweening;
using Rooster;
using UnityEngine;

public class I_Coin : BaseItem, IBaseItem
{
    public int numberCoin;
    
    private GameObject enemy;
    public void Action()
    {
        // A block with numberCoin of 0 or less pays nothing and only turns to stone when hit.
        if(numberCoin <= 0) {
            M_Sprite.SetSprite(stone);
            return;
        }
        if (!hasAction)
        {
            hasAction = true;
            // For example, numberCoin = 3 gives three paying hits; the third leaves 0, and the
            // sprite changes as that bounce ends.
            numberCoin--;
            AddPoolCoin();
            EnemyDeath();
            LevelManager.Instance.UpdateScore(score);
            LevelManager.Instance.UpdateCoin();
            SoundUtils.P_Coin();
            trans.DOLocalMoveY(beginPosition.y + bounceHeight, timeTween).OnComplete(() =>
            {
                trans.DOLocalMoveY(beginPosition.y, timeTween).OnComplete(() =>
                {
                    hasAction = false;
                    if(numberCoin <= 0) M_Sprite.SetSprite(stone);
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
        else if (col.collider.CompareTag("I_Item"))
        {
            // Coin items are recorded only from collisions, and only when they carry a Coin
            // component.
            if (col.collider.GetComponent(typeof(Coin)))
            {
                enemy = col.gameObject;
            }
        }
    }

    /// <summary>
    /// Clears only enemies, so a recorded coin stays in the slot.
    /// </summary>
    public override void OnCollisionExit2D(Collision2D col)
    {
        if (col.collider.CompareTag("E_Enemy"))
        {
            enemy = null;
        }
    }
    
    /// <summary>
    /// Unlike the other blocks, the slot is not cleared; a stored coin that was already collected is
    /// skipped on later hits.
    /// </summary>
    private void EnemyDeath()
    {
        // Checks each enemy type in a fixed order and acts on the first match only.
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
    }
}
