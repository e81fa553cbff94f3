/*
 * Invisible coin block. Start disables box2D, and each paying hit shows the mesh and enables box2D
 * before paying a coin, bouncing and turning to stone when numberCoin reaches zero. Unlike the
 * other coin blocks, it keeps no enemy reference.
 */
using DG.Tweening;
using Rooster;
using UnityEngine;

public class I_HiddenCoin : BaseItem, IBaseItem
{
    public int numberCoin;

    public MeshRenderer mesh;

    public override void Start()
    {
        base.Start();
        // Called after base.Start so the collider stays off until Action reveals the block.
        box2D.enabled = false;
    }

    public void Action()
    {
        if(numberCoin <= 0) {
            M_Sprite.SetSprite(stone);
            return;
        }
        if (!hasAction)
        {
            hasAction = true;
            --numberCoin;
            mesh.enabled = true;
            box2D.enabled = true;
            AddPoolCoin();
            LevelManager.Instance.UpdateScore(score);
            LevelManager.Instance.UpdateCoin();
            SoundUtils.P_Coin();
            trans.DOLocalMoveY(beginPosition.y + bounceHeight, timeTween).OnComplete(() =>
            {
                trans.DOLocalMoveY(beginPosition.y, timeTween).OnComplete(() =>
                {
                    hasAction = false;
                    // The stone sprite replaces the coin look only once the last coin's bounce has
                    // finished.
                    if(numberCoin <= 0) M_Sprite.SetSprite(stone);
                });
            });
        }
    }
}
