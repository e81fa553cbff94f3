using System;
using System.Collections;
using UnityEngine;

namespace Rooster {
	/// <summary>
	/// Delayed calls on scaled time, run by an object kept across scene loads.
	/// </summary>
	public class Run : MonoBehaviour {
		static Run runner;

		public static void After(float delay, Action action) {
			if (runner == null) {
				GameObject go = new GameObject("Run");
				DontDestroyOnLoad(go);
				runner = go.AddComponent<Run>();
			}
			runner.StartCoroutine(Wait(delay, action));
		}

		public static void After<T>(float delay, T arg, Action<T> action) {
			After(delay, delegate() {
				action(arg);
			});
		}

		static IEnumerator Wait(float delay, Action action) {
			yield return new WaitForSeconds(delay);
			action();
		}
	}
}
