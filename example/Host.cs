using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using AmberGame;
using Rooster;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's part: starts a scene, delivers clicks, keys and contacts, runs the frames and
/// tells the state after each command.
/// </summary>
public static class Host {
	public static bool quit;

	/// <summary>
	/// A fresh world with the pools' prefabs, then the scene, loaded as the load command does.
	/// </summary>
	public static void Start(string scene) {
		EngineHost.Reset();
		quit = false;
		Scenes.RegisterPrefabs();
		SceneManager.sceneLoaded += delegate(Scene loaded, LoadSceneMode mode) {
			Scenes.Build(loaded.name);
		};
		Application.quitting += delegate() {
			quit = true;
		};
		Load(scene);
	}

	/// <summary>
	/// Runs one command and returns the state line.
	/// </summary>
	public static string Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		if (command == "click" && words.Length == 2) Deliver(Find(words[1]), "OnClick");
		else if (command == "send" && words.Length == 3) Deliver(Find(words[1]), words[2]);
		else if (command == "key" && words.Length == 2) EngineHost.Press(Enum.Parse<KeyCode>(words[1]));
		else if (command == "touch" && words.Length <= 3) Contact(words, "OnTriggerEnter2D", false);
		else if (command == "leave" && words.Length <= 3) Contact(words, "OnTriggerExit2D", false);
		else if (command == "hit" && words.Length <= 3) Contact(words, "OnCollisionEnter2D", true);
		else if (command == "wait" && words.Length == 2) EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (command == "load" && words.Length == 2) Load(words[1]);
		else if (command == "remote" && words.Length == 3) Remote(words[1], bool.Parse(words[2]));
		else throw new ArgumentException("unknown command: " + line);
		return State();
	}

	// The scene is loaded at the end of the first frame; its objects start in the second.
	static void Load(string scene) {
		SceneManager.LoadScene(scene);
		EngineHost.Frame();
		EngineHost.Frame();
	}

	static void Remote(string setting, bool value) {
		if (setting == "classic") AmberExecute.Instance.classic = value;
		else if (setting == "mapClassic") AmberExecute.Instance.mapClassic = value;
		else throw new ArgumentException("no remote setting named " + setting);
	}

	/// <summary>
	/// NAME, or NAME#N for the N-th active object of that name.
	/// </summary>
	public static GameObject Find(string name) {
		string[] parts = name.Split('#');
		int index = parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0;
		List<GameObject> found = EngineHost.Live().FindAll(go => go.name == parts[0]);
		if (index < 0 || index >= found.Count) throw new ArgumentException("no object named " + name);
		return found[index];
	}

	static void Deliver(GameObject target, string message, object value = null) {
		target.SendMessage(message, value);
		EngineHost.Frame();
	}

	// A and B get the message about each other; B is the player's body unless named.
	static void Contact(string[] words, string message, bool collision) {
		if (words.Length < 2) throw new ArgumentException("a contact needs a name");
		GameObject a = Find(words[1]), b = Find(words.Length > 2 ? words[2] : "HurtBox");
		Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
		if (colliderA == null || colliderB == null) throw new ArgumentException("a contact needs two colliders");
		a.SendMessage(message, collision ? new Collision2D(colliderB) : (object)colliderB);
		Deliver(b, message, collision ? new Collision2D(colliderA) : (object)colliderA);
	}

	/// <summary>
	/// Scene, music, sounds since the last line, banner, ads asked since the last line, HUD texts in quotes, the saved progress,
	/// then each outlined object's outline and its colour.
	/// </summary>
	public static string State() {
		SoundManager sound = SoundManager.Instance;
		AmberAdsManager ads = AmberAdsManager.Instance;
		StringBuilder line = new StringBuilder("scene=" + SceneManager.GetActiveScene().name);
		line.Append(" music=" + (sound.music.isPlaying ? sound.music.clip.name : "-"));
		line.Append(" sounds=" + string.Join(",", sound.sound.played));
		line.Append(" banner=" + (ads.banner ? "on" : "off") + " ads=" + string.Join(",", ads.places));
		sound.sound.played.Clear();
		ads.places.Clear();
		foreach (GameObject go in EngineHost.Live()) {
			if (!go.name.StartsWith("Txt")) continue;
			tk2dTextMesh mesh = go.GetComponent<tk2dTextMesh>();
			line.Append(" " + go.name + "=\"" + (mesh != null ? mesh.text : go.GetComponent<UILabel>().text) + "\"");
		}
		line.Append(" score=" + GameSharePref.GetScore() + " coins=" + GameSharePref.GetCoin() + " lives=" + GameSharePref.GetLife());
		line.Append(" level=" + GameSharePref.GetCurrentLevel() + "/" + GameSharePref.GetMaxLevel() + " status=" + GameSharePref.GetMarioStatus());
		foreach (SpriteOutline outline in UnityEngine.Object.FindObjectsOfType<SpriteOutline>(true)) {
			MaterialPropertyBlock block = new MaterialPropertyBlock();
			outline.GetComponent<SpriteRenderer>().GetPropertyBlock(block);
			Color color = block.GetColor("_OutlineColor");
			line.Append(string.Format(CultureInfo.InvariantCulture, " {0}._Outline={1} {0}._OutlineColor={2},{3},{4},{5}",
				outline.gameObject.name, block.GetFloat("_Outline"), color.r, color.g, color.b, color.a));
		}
		return line.ToString();
	}
}
