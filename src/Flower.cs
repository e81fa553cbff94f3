/*
 * BaseItem subclass with no behaviour of its own beyond the inherited fields and Start.
 */
using UnityEngine;
using Rooster;

public class Flower : BaseItem {
}
