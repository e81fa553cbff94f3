using UnityEngine;

namespace Rooster {
	/// <summary>
	/// Base of the game's behaviours: caches the transform and gives the contact messages as
	/// overridable methods.
	/// </summary>
	public class MonoBase : MonoBehaviour {
		public Transform trans;

		public virtual void Awake() {
			trans = transform;
		}

		public virtual void OnTriggerEnter2D(Collider2D col) {
		}

		public virtual void OnTriggerExit2D(Collider2D col) {
		}

		public virtual void OnCollisionEnter2D(Collision2D col) {
		}

		public virtual void OnCollisionExit2D(Collision2D col) {
		}

		/// <summary>
		/// Restarts the coroutine of that name.
		/// </summary>
		public void RunCT(string name) {
			StopCoroutine(name);
			StartCoroutine(name);
		}
	}
}
