/*
 * Launches Mario with an overridden jump of strength jump when Action is called.
 */
using UnityEngine;
using System;
using Rooster;
using AmberGame;

public class JumpPop : BaseItem
{
    public float jump;

    public void Action()
    {
        if (hasAction)
            return;
        hasAction = true;
        // Reopens the pad after 0.1 seconds, so it can fire again but not on repeated calls in
        // between.
        Run.After(0.1f, delegate
        {
            hasAction = false;
        });
        anim.Play();
        Mario.Instance.character.DefaultAirMovement.DoOverridenJump(jump, 1);
    }
}
