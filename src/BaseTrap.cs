/*
 * Gives each trap subclass a cached tk2dSpriteAnimator, fetched in Awake after the base setup.
 */
using Rooster;
using UnityEngine;

public class BaseTrap : MonoBase
{
    protected tk2dSpriteAnimator anim;

    public override void Awake()
    {
        base.Awake();
        anim = GetComponent<tk2dSpriteAnimator>();
    }
}
