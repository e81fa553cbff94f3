// Stand-in for the NGUI plug-in: labels, sprites, a grid that lays its children out in rows, and
// AddChild. Nothing is drawn; a door gets its click as the OnClick message.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UIGrid : MonoBehaviour {
	public float cellWidth = 200, cellHeight = 200;
	public int maxPerLine;

	public void Reposition() {
		int index = 0;
		foreach (Transform child in transform.children) {
			int column = maxPerLine > 0 ? index % maxPerLine : index;
			int row = maxPerLine > 0 ? index / maxPerLine : 0;
			child.localPosition = new Vector3(column * cellWidth, -row * cellHeight, 0);
			index++;
		}
	}
}

public static class NGUITools {
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject child = Object.Instantiate(prefab);
		child.transform.SetParent(parent.transform);
		child.transform.localPosition = Vector3.zero;
		child.layer = parent.layer;
		return child;
	}
}
