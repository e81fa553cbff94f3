// Stand-in for the HOTween plug-in's path component: the points are set by the host.
using UnityEngine;

namespace Holoville.HOTween.Path {
	public class HOPath : MonoBehaviour {
		public Vector3[] Points;
	}
}
