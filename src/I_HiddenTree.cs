/*
 * Declares an empty BaseItem subtype with only inherited behavior.
 */
using UnityEngine;
using Rooster;
using DG.Tweening;

public class I_HiddenTree : BaseItem
{
}
