/*
 * Power-up block that works once. On its hit it kills an enemy on top, bounces, then releases a
 * mushroom or a flower from the pools and shows the stone sprite. The mushroom pool name is chosen
 * from type at the hit. For a Poison block the player's size is read only after the bounce: a
 * small player gets a mushroom, any other a flower. hasAction is never cleared, so repeat hits do
 * nothing.
 */
using DG.Tweening;
using Rooster;
using UnityEngine;

public class I_CoinMushroom : BaseItem, IBaseItem
{
    /// <summary>
    /// Decides which mushroom pool is used; Action maps only Life and Poison.
    /// </summary>
    public I_TypeMushroom type = I_TypeMushroom.Life;

    /// <summary>
    /// Written by Action before the tweens run and read afterwards by AddMushroom.
    /// </summary>
    private string pool_mushroom;

    private GameObject enemy;

    public void Action()
    {
        if (hasAction) return;
        hasAction = true;
        EnemyDeath();
        switch (type)
        {
            case I_TypeMushroom.Life:
                pool_mushroom = "Pool_Mushroom_Life";
                break;
            case I_TypeMushroom.Poison:
                pool_mushroom = "Pool_Mushroom_Poison";
                break;
        }

        trans.DOLocalMoveY(beginPosition.y + bounceHeight, timeTween).OnComplete(() =>
        {
            SoundUtils.P_PowerUpAppear();
            trans.DOLocalMoveY(beginPosition.y, timeTween).OnComplete(() =>
            {
                // Life blocks always release a mushroom; only Poison blocks depend on the player's
                // size.
                if (type == I_TypeMushroom.Poison)
                {
                    if (Mario.Instance.marioPlayer.IsSmall())
                    {
                        AddMushroom();
                    }
                    else
                    {
                        AddFlower();
                    }
                }
                else
                {
                    AddMushroom();
                }
            });
        });
    }

    private void AddMushroom()
    {
        Rigidbody2D rigid = PoolUtils.Spawn<Rigidbody2D>(
            pool_mushroom, 
            trans.position, 
            Quaternion.identity);
        // The mushroom rises 0.54 over one second while kinematic, then physics is enabled and
        // Mushroom.Move starts it.
        rigid.transform.DOLocalMoveY(rigid.transform.position.y + 0.54f, 1f).OnComplete(() =>
        {
            rigid.isKinematic = false;
            rigid.GetComponent<Mushroom>().Move();
        });
        M_Sprite.SetSprite(stone);
    }
    
    private void AddFlower()
    {
        Rigidbody2D flowerRigid = PoolUtils.Spawn<Rigidbody2D>(
            "Pool_Flower", 
            new Vector3(trans.position.x, trans.position.y + 0.1f, trans.position.z), 
            Quaternion.identity);
        flowerRigid.transform.DOLocalMoveY(flowerRigid.transform.position.y + 0.5f, 1f).OnComplete(() =>
        {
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
    /// Calls Death1 on the first matching enemy type and leaves the slot set until collision exit.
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
