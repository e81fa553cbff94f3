// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms,
// with the engine's null rules and copies. Only what the game's scripts call; EngineHost runs them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }
		internal bool destroyed;

		// A destroyed object is false and equal to null, as in the engine.
		public static implicit operator bool(Object obj) {
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static void Destroy(Object obj, float delay = 0f) {
			EngineHost.Destroy(obj, delay);
		}

		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			foreach (GameObject go in EngineHost.Live()) {
				T found = go.GetComponent<T>();
				if (found != null) return found;
			}
			return null;
		}

		// The scene's objects with a T, the inactive ones too when asked; never a registered asset.
		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject go in EngineHost.objects) {
				// Only the first matching component of each object is taken, whereas Unity returns
				// every one, so two on one object give two entries there.
				T component = go.GetComponent<T>();
				if (component != null && (go.activeInHierarchy || includeInactive && !go.asset)) found.Add(component);
			}
			return found.ToArray();
		}

		// Copies the object, its children and components; fields that pointed inside the original
		// point at the copies.
		public static T Instantiate<T>(T original) where T : Object {
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = Copy(source, null, map);
			foreach (object value in map.Values) {
				for (Type type = value.GetType(); type != typeof(Object); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object old = field.GetValue(value);
						if (old is Object && map.TryGetValue(old, out object mapped)) field.SetValue(value, mapped);
					}
				}
			}
			if (copy.activeInHierarchy) EngineHost.Activated(copy, true);
			return (T)(original is GameObject ? copy : map[original]);
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map) {
			// The copy keeps the source's name, whereas Unity appends (Clone) to the name of the
			// root copy.
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components) {
				if (component is Transform) continue;
				// A shallow copy: every field, private and unserialized ones too, keeps its value,
				// and lists or arrays stay shared with the original, whereas Unity copies only
				// serialized fields and gives the clone its own lists.
				Component clone = (Component)component.MemberwiseClone();
				if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.children) {
				Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, asset;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; } = true;

		// Registered assets (prefabs) are never active: they take no part in the frames.
		public bool activeInHierarchy {
			get {
				if (destroyed || !activeSelf) return false;
				return transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) EngineHost.Activated(this, value);
		}

		public bool CompareTag(string tag) {
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy) EngineHost.Wake(component);
			return component;
		}

		public T GetComponent<T>() {
			foreach (Component component in components) {
				if (component is T found) return found;
			}
			return default(T);
		}

		public Component GetComponent(Type type) {
			return components.Find(type.IsInstanceOfType);
		}

		/// <summary>
		/// A message that no component answers is silently ignored, whereas Unity by default logs
		/// an error for it.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component component in components.ToArray()) {
				EngineHost.Send(component, methodName, value);
			}
		}

		/// <summary>
		/// Only an exact name matches, whereas Unity also takes a path with / through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			return EngineHost.Live().Find(go => go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return EngineHost.Live().FindAll(go => go.CompareTag(tag)).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public bool CompareTag(string tag) {
			return gameObject.CompareTag(tag);
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field: changing it sends neither OnEnable nor OnDisable, which Unity sends when
		/// the behaviour's object is active.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(string methodName) {
			EngineHost.StartRoutine(this, methodName, (System.Collections.IEnumerator)EngineHost.Send(this, methodName));
		}

		public void StartCoroutine(System.Collections.IEnumerator routine) {
			EngineHost.StartRoutine(this, null, routine);
		}

		public void StopCoroutine(string methodName) {
			EngineHost.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}

		public void StopAllCoroutines() {
			EngineHost.routines.RemoveAll(r => r.owner == this);
		}
	}

	// Position is the parent's position plus the local position; there is no rotation.
	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as the engine does.
		public void SetParent(Transform newParent) {
			Vector3 world = position;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			position = world;
		}

		public void Translate(Vector3 translation) {
			localPosition += translation;
		}

		public Transform Find(string name) {
			return children.Find(child => child.gameObject.name == name);
		}

		public Transform FindChild(string name) {
			return Find(name);
		}
	}
}
