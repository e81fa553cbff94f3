// Stand-in for the Unity engine (UnityEngine): renderers, material property blocks, gizmos and audio
// sources. Nothing is drawn or heard; the state is kept so it can be read back.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class ExecuteInEditMode : Attribute {
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
		readonly MaterialPropertyBlock block = new MaterialPropertyBlock();

		public void GetPropertyBlock(MaterialPropertyBlock properties) {
			properties.CopyFrom(block);
		}

		public void SetPropertyBlock(MaterialPropertyBlock properties) {
			block.CopyFrom(properties);
		}
	}

	public class MaterialPropertyBlock {
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetFloat(string name, float value) {
			values[name] = value;
		}

		public void SetColor(string name, Color value) {
			values[name] = value;
		}

		public float GetFloat(string name) {
			return values.TryGetValue(name, out object value) ? (float)value : 0;
		}

		public Color GetColor(string name) {
			return values.TryGetValue(name, out object value) ? (Color)value : new Color();
		}

		internal void CopyFrom(MaterialPropertyBlock other) {
			values.Clear();
			foreach (KeyValuePair<string, object> pair in other.values) values[pair.Key] = pair.Value;
		}
	}

	public static class Gizmos {
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius) {
		}
	}

	// Keeps the clip it plays and the names of the one-shot sounds.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public readonly List<string> played = new List<string>();

		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip sound) {
			played.Add(sound.name);
		}
	}
}
