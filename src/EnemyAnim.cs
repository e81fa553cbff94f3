/*
 * Enemy movement modes and a serializable set of animation clip names that enemy scripts compare
 * and play.
 */
using UnityEngine;

public enum EnemyMoveType {
	Normal,
	AI
}

[System.Serializable]
public class EnemyAnim {
	public string idle;
	public string attack;
	public string walk;
	public string death;
	public string defense;
}
