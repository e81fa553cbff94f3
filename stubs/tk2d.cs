// Stand-in for the 2D Toolkit plug-in (tk2d): sprites over their collection's names, an animator that
// remembers its clip, text meshes and buttons raised by the OnClick message. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public List<string> spriteNames = new List<string>();
	public int spriteId;

	public void SetSprite(string name) {
		int id = GetSpriteIdByName(name);
		if (id > -1) spriteId = id;
	}

	public int GetSpriteIdByName(string name) {
		return spriteNames.IndexOf(name);
	}
}

public class tk2dSpriteAnimationClip {
	public string name;
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public string defaultClip;
	tk2dSpriteAnimationClip current;

	public tk2dSpriteAnimationClip CurrentClip {
		get { return current ?? new tk2dSpriteAnimationClip { name = defaultClip }; }
	}

	public void Play() {
		Play(defaultClip);
	}

	public void Play(string name) {
		current = new tk2dSpriteAnimationClip { name = name };
	}
}

public class tk2dTextMesh : MonoBehaviour {
	public string text;
}

public class tk2dButton : MonoBehaviour {
	public event Action<tk2dButton> ButtonDownEvent;

	void OnClick() {
		if (ButtonDownEvent != null) ButtonDownEvent(this);
	}
}
