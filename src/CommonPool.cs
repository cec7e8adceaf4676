using UnityEngine;
using PathologicalGames;

/// <summary>
/// Lazily created persistent singleton holding the pool both WorldMap and GamePlay spawn from:
/// "CommonSpawnPool" with the shop reward icons and the skill selection marker from Resources.
/// </summary>
public class CommonPool : MonoBehaviour
{
	private static CommonPool instance;
	private static GameObject container;

	public static CommonPool Instance()
	{
		if (instance == null) {
			container = new GameObject("CommonPool");
			DontDestroyOnLoad(container);
			instance = container.AddComponent(typeof(CommonPool)) as CommonPool;
		}

		return instance;
	}

	/// <summary>
	/// Runs on every scene start; the pool is created only once.
	/// </summary>
	public void Init()
	{
		if (PoolManager.Pools.ContainsKey("CommonSpawnPool")) {
			return;
		}

		// The pool registers under its object's name when it is added.
		GameObject poolObject = new GameObject("CommonSpawnPool");
		poolObject.transform.SetParent(container.transform);
		SpawnPool pool = poolObject.AddComponent<SpawnPool>();
		pool.AddPrefab(Resources.Load("CoinUIEffect") as GameObject);
		pool.AddPrefab(Resources.Load("PotionUIEffect") as GameObject);
		pool.AddPrefab(Resources.Load("ProceduralSelect") as GameObject);
	}
}
