/*
 * Enemy that loops back and forth along the HOPath points, relative to its start. It begins after
 * a random delay of 0 to 2 seconds, which replaces the inspector timeStart. Pause and Play freeze
 * and resume the tween through timeScale and do nothing before it exists. Only Death1 kills it,
 * and only once.
 */
using UnityEngine;
using DG.Tweening;
using Holoville.HOTween.Path;
using Rooster;

public class E_Tree : BaseEnemy, IBaseEnemy {
	public float timeStart;
	public LayerMask treeMask;
	HOPath path;
	Tweener tween;

	void Start() {
		path = GetComponent<HOPath>();
		timeStart = Random.Range(0f, 2f);
		Run.After(timeStart, delegate() {
			tween = trans.DOPath(path.Points, Random.Range(speed, speed + 0.5f), PathType.Linear, PathMode.Ignore, 10).SetRelative(true).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).OnStepComplete(delegate()
			{
			});
		});
	}

	public void Pause() {
		if (tween != null)
			tween.timeScale = 0;
	}

	public void Play() {
		if (tween != null)
			tween.timeScale = 1;
	}

	public void Move() {
	}

	public void Death() {
	}

	public void Death1() {	
		if (!isDeath) {
			isDeath = true;
			DeathScore();
			Destroy(gameObject);
		
		}
	}

	public void Death2() {
	}
}
