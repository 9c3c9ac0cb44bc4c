// Stand-in for the Unity engine's objects (UnityEngine.Object, GameObject, Component, Behaviour): a plain
// scene of objects and components, with no rendering and no physics. Only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		//a destroyed object equals null, as in Unity
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Every instance field is copied here, private ones included, whereas Unity's Instantiate
		/// copies only serialized fields.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (pair.Key is Transform || !(pair.Key is Component)) continue;
				for (Type type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), copies));
				if (pair.Key is Behaviour behaviour) ((Behaviour)pair.Value).enabled = behaviour.enabled;
			}
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.rotation = rotation;
			if (!EngineHost.building) EngineHost.Wake(copy);
			return original is GameObject ? copy : copies[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components)
				if (!(component is Transform)) copies[component] = copy.Add(component.GetType());
			foreach (Transform child in source.transform) CopyTree(child.gameObject, copy.transform, copies);
			return copy;
		}

		//references inside the original point at the copy's counterparts; lists and arrays are copied
		static object Remap(object value, Dictionary<Object, Object> copies) {
			if (value is Object reference) return copies.TryGetValue(reference, out Object copy) ? copy : value;
			if (!(value is IList list)) return value;
			IList result = value is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(value.GetType());
			for (int i = 0; i < list.Count; i++) {
				if (value is Array) result[i] = Remap(list[i], copies);
				else result.Add(Remap(list[i], copies));
			}
			return result;
		}

		/// <summary>
		/// Destruction happens at once here; Unity delays it until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject gameObject) {
				gameObject.transform.parent = null;
				DestroyTree(gameObject);
			} else if (obj is Component component) {
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}

		static void DestroyTree(GameObject gameObject) {
			gameObject.destroyed = true;
			gameObject.inScene = false;
			EngineHost.objects.Remove(gameObject);
			foreach (Component component in gameObject.components) component.destroyed = true;
			foreach (Transform child in gameObject.transform) DestroyTree(child.gameObject);
		}

		public static T FindObjectOfType<T>() where T : Object {
			foreach (GameObject gameObject in EngineHost.objects)
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components)
						if (component is T found) return found;
			return null;
		}

		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component)target).gameObject).persistent = true;
		}
	}//end class Object

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true, persistent;

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)Add(typeof(Transform));
			EngineHost.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			activeSelf = value;
			if (value && inScene && !EngineHost.building) EngineHost.Wake(this);
		}

		internal Component Add(Type type) {
			Component component = (Component)Activator.CreateInstance(type, true);
			component.owner = this;
			//public lists start empty, as Unity's serializer leaves them
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>) && field.GetValue(component) == null)
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component {
			T component = (T)Add(typeof(T));
			if (inScene && !EngineHost.building) EngineHost.Wake(this);
			return component;
		}

		public T GetComponent<T>() {
			foreach (Component component in components)
				if (component is T found) return found;
			return default(T);
		}

		//calls the method on each component that has it, as a button does
		public void SendMessage(string methodName) {
			foreach (Component component in components.ToArray()) EngineHost.Call(component, methodName);
		}

		/// <summary>
		/// Only a whole name matches here; Unity's Find also accepts a path separated by slashes.
		/// </summary>
		public static GameObject Find(string name) {
			return EngineHost.objects.Find(gameObject => gameObject.name == name && gameObject.activeInHierarchy);
		}

		/// <summary>
		/// An unknown tag gives an empty array here, whereas Unity throws when the tag is not
		/// defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return EngineHost.objects.FindAll(gameObject => gameObject.tag == tag && gameObject.activeInHierarchy).ToArray();
		}
	}//end class GameObject

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
	}//end class Component

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}//end class Behaviour
}
