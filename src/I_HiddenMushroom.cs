/*
 * Runs a hidden block that reveals a mushroom or a flower when Action is called. Start disables
 * the block's box2D, and Action turns it back on. Action raises the block by bounceHeight and then
 * drops it back, each over timeTween, and spawns the item from a pool when the block lands. The
 * hasAction flag from BaseItem makes this run once.
 */
using Rooster;
using UnityEngine;
using DG.Tweening;

public class I_HiddenMushroom : BaseItem, IBaseItem
{
    public I_TypeMushroom type;
    public MeshRenderer mesh;
    string pool_mushroom;

    public override void Start()
    {
        base.Start();
        // Stays off until Action reveals the block.
        box2D.enabled = false;
    }

    public void Action()
    {
        // Repeat hits are ignored because hasAction is never cleared here.
        if (hasAction)
            return;
        hasAction = true;

        // The pool key depends on type and is read later by AddMushroom when the tween completes.
        if (type == I_TypeMushroom.Life)
        {
            pool_mushroom = "Pool_Mushroom_Life";
        }
        else if (type == I_TypeMushroom.Poison)
        {
            pool_mushroom = "Pool_Mushroom_Poison";
        }

        mesh.enabled = true;
        box2D.enabled = true;
        // Chained callbacks set the order: rise, play the power-up sound at the top, fall, then
        // spawn.
        trans.DOLocalMoveY(beginPosition.y + bounceHeight, timeTween).OnComplete(delegate
        {
            SoundUtils.P_PowerUpAppear();
            trans.DOLocalMoveY(beginPosition.y, timeTween).OnComplete(delegate
            {
                // A poison block gives a small Mario the poison mushroom; a bigger Mario gets a
                // flower instead.
                if (type == I_TypeMushroom.Poison)
                {
                    if (Mario.Instance.marioPlayer.IsSmall())
                        AddMushroom();
                    else
                        AddFlower();
                }
                else
                {
                    AddMushroom();
                }
            });
        });
    }

    void AddMushroom()
    {
        Rigidbody2D rigid = PoolUtils.Spawn<Rigidbody2D>(pool_mushroom, trans.position, Quaternion.identity);
        // The spawned body rises 0.54 over one second. Physics and walking start only afterwards,
        // so it clears the block first.
        rigid.transform.DOLocalMoveY(rigid.transform.position.y + 0.54f, 1f).OnComplete(delegate
         {
             rigid.isKinematic = false;
             rigid.GetComponent<Mushroom>().Move();
         });

        // Both spawn paths swap the block to the stone sprite after spawning.
        M_Sprite.SetSprite(stone);
    }

    void AddFlower()
    {
        Rigidbody2D rigid = PoolUtils.Spawn<Rigidbody2D>("Pool_Flower", new Vector3(trans.position.x, trans.position.y + 0.1f, trans.position.z), Quaternion.identity);
        // Unlike the mushroom, the flower gets no physics or movement at the end of its rise.
        rigid.transform.DOLocalMoveY(rigid.transform.position.y + 0.5f, 1f).OnComplete(delegate
         {

         });

        M_Sprite.SetSprite(stone);
    }
}
