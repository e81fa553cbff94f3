/*
 * GameManager adds nothing of its own beyond the SingletonGame base.
 */
using UnityEngine;
using Rooster;

public class GameManager : SingletonGame<GameManager>
{
}
