using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The tests share the engine's state: one at a time, each from a fresh world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scenes and reads its state lines.
/// </summary>
public abstract class GameTest {
	protected string line;

	// The menu after its first-run setup, then the scene asked for.
	protected string Start(string scene = "MenuScene") {
		Host.Start("MenuScene");
		line = Host.State();
		return scene == "MenuScene" ? line : Load(scene);
	}

	protected string Load(string scene) {
		return Do("load " + scene);
	}

	protected string Do(params string[] commands) {
		foreach (string command in commands) line = Host.Command(command);
		return line;
	}

	protected string Value(string key) {
		return Regex.Match(line, "(?:^| )" + key + "=(\"[^\"]*\"|\\S*)").Groups[1].Value.Trim('"');
	}

	protected static T Get<T>(string name) {
		return Host.Find(name).GetComponent<T>();
	}

	protected static Vector3 Pos(string name) {
		return Host.Find(name).transform.position;
	}

	protected static int Count(string name) {
		return EngineHost.Live().FindAll(go => go.name == name).Count;
	}

	protected static string Sprite(string name) {
		tk2dSprite sprite = Get<tk2dSprite>(name);
		return sprite.spriteNames[sprite.spriteId];
	}

	protected static string Clip(string name) {
		return Get<tk2dSpriteAnimator>(name).CurrentClip.name;
	}
}
