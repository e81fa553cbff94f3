/*
 * Runs a hidden block that reveals a star when Action is called. The sequence matches the hidden
 * mushroom: rise, sound, fall, then spawn. hasAction limits it to one run.
 */
using Rooster;
using UnityEngine;
using DG.Tweening;

public class I_HiddenStar : BaseItem, IBaseItem
{
    public MeshRenderer mesh;

	public override void Start() {
        base.Start();
        // Stays off until Action reveals the block.
        box2D.enabled = false;
    }

	public void Action()
    {
        if (hasAction)
            return;
        hasAction = true;

        mesh.enabled = true;
        box2D.enabled = true;
        trans.DOLocalMoveY(beginPosition.y + bounceHeight, timeTween).OnComplete(delegate {
            SoundUtils.P_PowerUpAppear();
            trans.DOLocalMoveY(beginPosition.y, timeTween).OnComplete(delegate
            {
                AddStar();
            });
        });
    }

    void AddStar()
    {
        Rigidbody2D rigid = PoolUtils.Spawn<Rigidbody2D>("Pool_Star", trans.position, Quaternion.identity);
        // The star rises 0.54 over one second before it is made non-kinematic and Star.Move starts
        // its bouncing walk.
        rigid.transform.DOLocalMoveY(rigid.transform.position.y + 0.54f, 1f).OnComplete(delegate
        {
            rigid.isKinematic = false;
            rigid.GetComponent<Star>().Move();
        });

        // Marks the block as used once the star is out.
        M_Sprite.SetSprite(stone);
    }
}
