// Stand-in for Unity's Transform: a position, scale and rotation relative to the parent, and the children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		//over a copy, so that children may move while it runs
		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}

		//moves along its own rotation
		public void Translate(Vector3 translation) {
			localPosition = localPosition + rotation * translation;
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}
	}//end class Transform
}
