// Stand-in for Cartoon FX's CFX_SpawnSystem: a pool per prefab that hands out an inactive instance again or instantiates a new one.
using System.Collections.Generic;
using UnityEngine;

public class CFX_SpawnSystem : MonoBehaviour {
	static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	public static GameObject GetNextObject(GameObject prefab, bool activateObject = true) {
		List<GameObject> pool;
		if (!pools.TryGetValue(prefab, out pool))
			pools[prefab] = pool = new List<GameObject>();
		pool.RemoveAll(o => !o);
		GameObject obj = pool.Find(o => !o.activeSelf);
		if (obj == null) {
			obj = (GameObject)Instantiate(prefab);
			pool.Add(obj);
		}
		if (activateObject)
			obj.SetActive(true);
		return obj;
	}
}
