// Stand-in for the Platformer PRO plug-in: the loader that hands the level its character, and the
// character's air movement that takes an overridden jump. The host moves the character.
using UnityEngine;

namespace PlatformerPro {
	public class CharacterLoader : MonoBehaviour {
		public Character character;

		public static CharacterLoader GetCharacterLoader() {
			return Object.FindObjectOfType<CharacterLoader>();
		}
	}

	public class Character : MonoBehaviour {
		public readonly AirMovement DefaultAirMovement = new AirMovement();
	}

	public class AirMovement {
		public float jumpHeight;

		public void DoOverridenJump(float height, int jumpCount) {
			jumpHeight = height;
		}
	}
}
