// Stand-in for PathologicalGames PoolManager: a small working replacement written from the game's
// callers, not the library's code. PoolManager.Pools[name] answers the SpawnPool registered under
// that name; Spawn(prefabName) reuses a despawned instance or clones the prefab; Despawn(t) hides
// the instance and keeps it for reuse.
//
// A scene makes a pool by adding a SpawnPool component to an object, setting its poolName and
// giving it its prefabs with AddPrefab (keyed by the prefab's name):
//     SpawnPool pool = new GameObject("GamePlayPool").AddComponent<SpawnPool>();
//     pool.poolName = "GamePlayPool";
//     pool.AddPrefab(coinPrefab);
// The pool registers itself under poolName when it wakes (an empty poolName means the object's
// name) and unregisters when destroyed.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    /// <summary>The registered pools by name; an unknown name throws KeyNotFoundException.</summary>
    public sealed class SpawnPoolsDict : Dictionary<string, SpawnPool> { }

    public class SpawnPool : MonoBehaviour
    {
        /// <summary>The name the pool is found under in PoolManager.Pools.</summary>
        public string poolName = "";
        string registeredAs;

        readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        readonly Dictionary<string, List<Transform>> despawned = new Dictionary<string, List<Transform>>();
        readonly Dictionary<Transform, string> spawned = new Dictionary<Transform, string>();

        /// <summary>Adds a prefab that Spawn finds by the prefab's name.</summary>
        public void AddPrefab(GameObject prefab)
        {
            prefabs[prefab.name] = prefab;
            if (!despawned.ContainsKey(prefab.name)) despawned[prefab.name] = new List<Transform>();
        }

        /// <summary>
        /// Returns an active instance of the named prefab under the pool's transform: a despawned
        /// one if there is one still alive, else a new clone. An unknown name logs an error and
        /// returns null.
        /// </summary>
        public Transform Spawn(string prefabName)
        {
            GameObject prefab;
            if (prefabName == null || !prefabs.TryGetValue(prefabName, out prefab))
            {
                Debug.LogError("SpawnPool " + poolName + ": no prefab named '" + prefabName + "'");
                return null;
            }

            List<Transform> free = despawned[prefabName];
            Transform inst = null;
            while (free.Count > 0 && inst == null)
            {
                inst = free[0];
                free.RemoveAt(0);   // a destroyed instance (== null) is dropped
            }
            if (inst == null)
            {
                inst = Instantiate(prefab).transform;
            }

            spawned[inst] = prefabName;
            inst.SetParent(transform, false);
            inst.gameObject.SetActive(true);
            return inst;
        }

        /// <summary>Deactivates a spawned instance and keeps it under the pool for reuse.</summary>
        public void Despawn(Transform instance)
        {
            string prefabName;
            if (ReferenceEquals(instance, null) || !spawned.TryGetValue(instance, out prefabName))
            {
                Debug.LogError("SpawnPool " + poolName + ": " + (ReferenceEquals(instance, null) ? "null" : instance.name)
                    + " was not spawned by this pool or is already despawned");
                return;
            }
            spawned.Remove(instance);
            if (instance == null) return;   // destroyed meanwhile: nothing to keep

            instance.gameObject.SetActive(false);
            instance.SetParent(transform, false);
            despawned[prefabName].Add(instance);
        }

        void Awake()
        {
            registeredAs = string.IsNullOrEmpty(poolName) ? gameObject.name : poolName;
            PoolManager.Pools[registeredAs] = this;
        }

        void OnDestroy()
        {
            SpawnPool current;
            if (PoolManager.Pools.TryGetValue(registeredAs, out current) && ReferenceEquals(current, this))
                PoolManager.Pools.Remove(registeredAs);
        }
    }
}
