// Stand-in for Unity's MonoBehaviour and coroutines: Awake, Start and Update are called by EngineHost;
// a coroutine resumes after WaitForSeconds of scaled game time, or next frame on any other yield.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		class Routine {
			public IEnumerator body;
			public string name;
			public float wait;
			public int frame;
		}

		internal bool awoken, started;
		readonly List<Routine> routines = new List<Routine>();

		public void StartCoroutine(IEnumerator routine) {
			Begin(routine, null);
		}

		public void StartCoroutine(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType)) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return;
			}
			Begin((IEnumerator)method.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName) {
			routines.RemoveAll(routine => routine.name == methodName);
		}

		void Begin(IEnumerator body, string name) {
			Routine routine = new Routine { body = body, name = name, frame = EngineHost.frameCount };
			routines.Add(routine);
			Resume(routine);
		}

		void Resume(Routine routine) {
			bool more;
			try {
				more = routine.body.MoveNext();
			} catch (Exception e) {
				Debug.LogException(e);
				more = false;
			}
			if (!more) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wait = wait != null ? wait.seconds : 0;
		}

		//once a frame, after the Updates; an inactive or destroyed behaviour loses its coroutines
		internal void ResumeCoroutines() {
			foreach (Routine routine in routines.ToArray()) {
				if (destroyed || !gameObject.activeInHierarchy) {
					routines.Clear();
					return;
				}
				if (!routines.Contains(routine) || routine.frame == EngineHost.frameCount) continue;
				routine.wait -= Time.deltaTime;
				if (routine.wait <= 0) Resume(routine);
			}
		}
	}//end class MonoBehaviour

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}//end class WaitForSeconds
}
