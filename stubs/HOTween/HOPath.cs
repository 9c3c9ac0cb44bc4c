// Stand-in for HOTween's path component: the points a path goes through.
using UnityEngine;

namespace Holoville.HOTween.Path {
	public class HOPath : MonoBehaviour {
		public Vector3[] Points;
	}//end class HOPath
}
