using UnityEngine;

namespace Rooster {
	/// <summary>
	/// The one instance in the scene; when there is none, a new object with T is made.
	/// </summary>
	public class SingletonGame<T> : MonoBase where T : MonoBase, new() {
		static T instance;

		public static T Instance {
			get {
				if (instance == null) {
					instance = FindObjectOfType<T>();
					if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				return instance;
			}
		}

		public override void Awake() {
			base.Awake();
			instance = this as T;
		}
	}
}
