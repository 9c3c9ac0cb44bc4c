// Stand-in for the PoolManager plug-in: pools by name, each reusing the copies of its prefabs that were
// despawned before it makes new ones.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public static class PoolManager {
		//a missing name throws
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}//end class PoolManager

	public class SpawnPool : MonoBehaviour {
		public string poolName;
		public List<Transform> prefabs;
		readonly List<Transform> despawned = new List<Transform>();
		readonly Dictionary<Transform, string> prefabOf = new Dictionary<Transform, string>();

		void Awake() {
			PoolManager.Pools[poolName] = this;
		}

		public Transform Spawn(string prefabName, Vector3 position, Quaternion rotation) {
			Transform instance = despawned.Find(copy => copy != null && prefabOf[copy] == prefabName);
			if (instance != null) {
				despawned.Remove(instance);
			} else {
				instance = (Transform)Instantiate(prefabs.Find(prefab => prefab.name == prefabName), position, rotation);
				instance.parent = transform;
				prefabOf[instance] = prefabName;
			}
			instance.localPosition = position;
			instance.rotation = rotation;
			instance.gameObject.SetActive(true);
			return instance;
		}

		public void Despawn(Transform instance) {
			instance.gameObject.SetActive(false);
			despawned.Add(instance);
		}
	}//end class SpawnPool
}
