/*
 * Moves a fireball back and forth along the HOPath points forever, flipping it vertically at each
 * end.
 */
using UnityEngine;
using DG.Tweening;
using Holoville.HOTween.Path;
using Rooster;

public class T_BallFire : BaseTrap
{

    public float speed = 1.4f;

    void Start()
    {
        HOPath path = GetComponent<HOPath>();
        // Each fireball picks a duration between speed and speed+0.5, so several move out of step.
        // The path is relative to the start position.
        trans.DOPath(path.Points, Random.Range(speed, speed + 0.5f), PathType.Linear, PathMode.Ignore, 10).SetRelative().SetEase(Ease.InOutSine)
            .SetLoops(-1, LoopType.Yoyo).OnStepComplete(delegate {
            // Yoyo loops call this at each end, so the flip tracks the reversal.
            Flip();
        });
    }

    public void Flip()
    {
        Vector3 localScale = trans.localScale;
        localScale.y *= -1;
        trans.localScale = localScale;
    }
}
