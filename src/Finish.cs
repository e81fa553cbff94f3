/*
 * Plays the level-end sequence when Action is called. It freezes the character and awards a
 * height-based score. The flag then slides along a path while effects switch on one by one, and
 * the character lowers, walks off and triggers the win.
 */
using UnityEngine;
using Holoville.HOTween.Path;
using DG.Tweening;
using Rooster;
using System.Collections.Generic;
using AmberGame;

public class Finish : MonoBase
{
	public HOPath path;
	public Transform flagItem, finishPoint;
	public List<GameObject> effList;
	#region Public method.
	public void Action ()
	{
		Mario.Instance.DisableCharacter ();
		SoundUtils.P_FlagPole ();
		SoundManager.Instance.StopAllMusic ();
		Mario.Instance.marioPlayer.StopAllCoroutines ();
		// Each unit above the finish point is worth 300, so 2 units gives 600. At or below it, the
		// award is 100.
		var score = (Mario.Instance.character.transform.position.y - finishPoint.position.y) * 300;
		if (score <= 0)
			score = 100;
		HudText.ShowScore (finishPoint, (int)score);
		LevelManager.Instance.UpdateScore ((int)score);
		flagItem.DOPath (path.Points, 1.5f).SetRelative ().OnComplete (() => {
			AmberAdsManager.Instance.Action ("win");
			for (int i = 0; i < effList.Count; ++i)
			{
				// Effects switch on half a second apart. The index is passed in rather than
				// captured from the loop variable.
				Run.After (i * 0.5f, i, (index) => {
					effList[index].SetActive (true);
				});
			}
		});
		Mario.Instance.character.transform.DOMoveY (finishPoint.position.y, 1.5f).OnComplete (() => {
			// The body and collider are added only after the slide down ends.
			Mario.Instance.character.gameObject.AddComponent<Rigidbody2D>();
			Mario.Instance.character.gameObject.AddComponent<BoxCollider2D>();
			Mario.Instance.character.GetComponent<Rigidbody2D>().freezeRotation = true;
			Run.After (0.2f, () => {
				Mario.Instance.marioPlayer.anim.Play ("PinkAlien_Walk");
				Mario.Instance.marioPlayer.anim.Play ("WALK");
			});
			SoundUtils.P_StageClear ();
			Mario.Instance.character.transform.DOMoveX (Mario.Instance.character.transform.position.x + 5.5f, 3).SetEase (Ease.Linear).OnComplete (() => {
				Mario.Instance.character.gameObject.SetActive (false);
				Run.After (3.6f, () => {
					LevelManager.Instance.Win ();
				});
			});
		});
	}
	#endregion
}
