// Stand-in for the part of the Unity player that is no API: the registered scenes, the objects of the
// current scene, the frame loop and the keys held down. The host program (example/) drives it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class EngineHost {
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		internal static int frameCount;

		//the objects of the scene, in the order they were made
		public static IEnumerable<GameObject> sceneObjects { get { return objects; } }

		//the objects the scene builder makes belong to the scene; Awake runs when it returns
		internal static void Load(string name) {
			if (!scenes.TryGetValue(name, out Action build)) {
				Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered");
				return;
			}
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.transform.parent == null && !gameObject.persistent) Object.Destroy(gameObject);
			building = true;
			build();
			building = false;
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.transform.parent == null) Wake(gameObject);
		}

		//a prefab stays out of the scene: no calls, and not found
		public static void MakePrefab(GameObject prefab) {
			prefab.inScene = false;
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform) MakePrefab(child.gameObject);
		}

		/// <summary>
		/// Only Start, Update and coroutines run each step; Unity also calls FixedUpdate and
		/// LateUpdate.
		/// </summary>
		public static void Step(float seconds) {
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (!behaviour.started && Running(behaviour)) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
				if (Running(behaviour)) Call(behaviour, "Update");
			}
			foreach (MonoBehaviour behaviour in Behaviours()) behaviour.ResumeCoroutines();
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects)
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
			return behaviours;
		}

		static bool Running(MonoBehaviour behaviour) {
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy;
		}

		internal static void Wake(GameObject gameObject) {
			if (!gameObject.activeInHierarchy) return;
			foreach (Component component in gameObject.components.ToArray()) {
				if (component is MonoBehaviour behaviour && !behaviour.awoken && !behaviour.destroyed) {
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			}
			foreach (Transform child in gameObject.transform) Wake(child.gameObject);
		}

		//an exception is logged and the frame goes on, as in Unity
		internal static void Call(Component target, string methodName) {
			// A Start or Update that returns IEnumerator is only created here and its body never
			// runs; Unity runs such a Start as a coroutine.
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			try {
				method?.Invoke(target, null);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
		}
	}//end class EngineHost
}
