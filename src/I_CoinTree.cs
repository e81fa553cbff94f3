/*
 * Declares a BaseItem subtype with no members of its own that, unlike the other blocks, does not
 * implement IBaseItem.
 */
using DG.Tweening;
using UnityEngine;

public class I_CoinTree : BaseItem
{
}
