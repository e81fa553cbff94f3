// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): time, input, saved
// preferences, resources, scene loading, and EngineHost, the host's side that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Time {
		public static float time { get { return (float)EngineHost.now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode {
		None,
		Escape,
		DownArrow
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) {
			return EngineHost.keys.Contains(key);
		}
	}

	public static class Application {
		public static event Action quitting;

		/// <summary>
		/// Only raises quitting; unlike Unity, which then closes the player, the process goes on
		/// and the code after the call still runs.
		/// </summary>
		public static void Quit() {
			if (quitting != null) quitting();
		}

		internal static void Reset() {
			quitting = null;
		}
	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) {
			return values.TryGetValue(key, out object value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "") {
			return values.TryGetValue(key, out object value) ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}

		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public static class Resources {
		// A sound nobody registered is a blank clip of that name.
		public static T Load<T>(string path) where T : Object {
			if (EngineHost.assets.TryGetValue(path, out Object asset)) return asset as T;
			return typeof(T) == typeof(AudioClip) ? (T)(Object)new AudioClip(path) : null;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	internal class Routine {
		public MonoBehaviour owner;
		public string name;
		public IEnumerator body;
		public double resumeAt;
		public int frame;
	}

	// The host's side: builds nothing itself, but resets the world, runs frames and presses keys.
	public static class EngineHost {
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static double now;
		static int frameCount;
		internal static string activeScene = "", sceneToLoad;

		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			routines.Clear();
			assets.Clear();
			keys.Clear();
			doomed.Clear();
			now = 0;
			frameCount = 0;
			activeScene = "";
			sceneToLoad = null;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Random.source = new System.Random(0);
			PlayerPrefs.DeleteAll();
			Application.Reset();
			SceneManager.Reset();
		}

		// A prefab or other asset for Resources.Load; a game object leaves the scene and outlives
		// its loads.
		public static void Register(string path, Object asset) {
			if (asset is GameObject go) go.asset = go.kept = true;
			assets[path] = asset;
		}

		public static void Press(KeyCode key) {
			keys.Add(key);
			Frame();
		}

		// The frames of that many seconds of real time.
		public static void Run(float seconds) {
			for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--) Frame();
		}

		/// <summary>
		/// Sends only Start and Update to behaviours; Unity also sends FixedUpdate and LateUpdate
		/// each frame, and no script receives those here.
		/// </summary>
		public static void Frame() {
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in Live()) {
				foreach (Component component in go.components) {
					if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (Running(behaviour) && !behaviour.started) {
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (Running(behaviour) && behaviour.started) Send(behaviour, "Update");
			}
			foreach (Routine routine in routines.ToArray()) {
				if (!routines.Contains(routine)) continue;
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
				else if (frameCount > routine.frame && now >= routine.resumeAt - 1e-6) Step(routine);
			}
			DG.Tweening.DOTween.Step(Time.deltaTime);
			foreach (KeyValuePair<Object, double> item in doomed.ToArray()) {
				if (item.Value > now + 1e-6) continue;
				doomed.Remove(item);
				DestroyNow(item.Key);
			}
			keys.Clear();
			if (sceneToLoad != null) LoadScene();
		}

		static bool Running(MonoBehaviour behaviour) {
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		public static List<GameObject> Live() {
			return objects.FindAll(go => go.activeInHierarchy);
		}

		static void LoadScene() {
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			}
			activeScene = sceneToLoad;
			sceneToLoad = null;
			SceneManager.Loaded(activeScene);
		}

		internal static void Destroy(Object obj, float delay) {
			doomed.Add(new KeyValuePair<Object, double>(obj, now + delay));
		}

		/// <summary>
		/// Marks the object destroyed without sending OnDisable or OnDestroy, which Unity sends to
		/// the awoken behaviours of a destroyed active object.
		/// </summary>
		static void DestroyNow(Object obj) {
			if (!obj) return;
			obj.destroyed = true;
			if (obj is Component component) {
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component part in go.components) part.destroyed = true;
			go.transform.parent = null;
			objects.Remove(go);
		}

		// Awake and OnEnable on activation, OnDisable on deactivation, for the object and the
		// children that follow it.
		internal static void Activated(GameObject go, bool active) {
			foreach (Component component in go.components.ToArray()) {
				if (active) Wake(component);
				else if (component is MonoBehaviour behaviour && behaviour.enabled && behaviour.awoken) Send(behaviour, "OnDisable");
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				if (child.gameObject.activeSelf) Activated(child.gameObject, active);
			}
		}

		internal static void Wake(Component component) {
			if (!(component is MonoBehaviour behaviour)) return;
			if (!behaviour.awoken) {
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			if (behaviour.enabled) Send(behaviour, "OnEnable");
		}

		// Calls the method of that name on the runtime type or a base, whatever its visibility.
		internal static object Send(object target, string name, object value = null) {
			Type type = target.GetType();
			if (!messages.TryGetValue((type, name), out MethodInfo method)) {
				for (Type t = type; method == null && t != null; t = t.BaseType) {
					method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						m => m.Name == name && m.GetParameters().Length <= 1);
				}
				messages[(type, name)] = method;
			}
			if (method == null) return null;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator body) {
			Routine routine = new Routine { owner = owner, name = name, body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine) {
			if (!routine.body.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			// Any other yielded value, a nested IEnumerator included, just waits one frame; Unity
			// runs a yielded IEnumerator as a nested coroutine and waits for it to finish.
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = frameCount;
			routine.resumeAt = now + (wait == null ? 0 : wait.seconds);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}

	public enum LoadSceneMode {
		Single
	}

	public static class SceneManager {
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		// At the end of the frame every object not kept is destroyed and the scene is loaded.
		public static void LoadScene(string sceneName) {
			EngineHost.sceneToLoad = sceneName;
		}

		public static Scene GetActiveScene() {
			return new Scene { name = EngineHost.activeScene };
		}

		internal static void Loaded(string sceneName) {
			if (sceneLoaded != null) sceneLoaded(new Scene { name = sceneName }, LoadSceneMode.Single);
		}

		internal static void Reset() {
			sceneLoaded = null;
		}
	}
}
