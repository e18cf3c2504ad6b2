/*
 * GetObj gives every new object the requested name so that RecycleObj, which files objects by
 * go.name, returns it to the same list. Renaming a pooled object sends it to a different list. A
 * single lazily created instance holds all lists.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按名字缓存的 GameObject 池；预制体路径为 Resources/Prefabs/&lt;名字&gt;。
/// </summary>
public class ObjectPool
{
	private static ObjectPool s_instance;

	private readonly Dictionary<string, List<GameObject>> m_pool = new Dictionary<string, List<GameObject>>();

	public static ObjectPool GetInstance()
	{
		if (s_instance == null)
		{
			s_instance = new ObjectPool();
		}
		return s_instance;
	}

	/// <summary>
	/// 取一个同名的回收对象（重新激活），没有就从预制体实例化一个。
	/// </summary>
	public GameObject GetObj(string name)
	{
		List<GameObject> list;
		if (m_pool.TryGetValue(name, out list))
		{
			// 场景切换等会销毁池中对象，丢掉这些失效项
			list.RemoveAll(go => go == null);
			if (list.Count > 0)
			{
				// Takes the last item, so the most recently recycled object is reused first and
				// removal from the list is cheap.
				GameObject pooled = list[list.Count - 1];
				list.RemoveAt(list.Count - 1);
				pooled.SetActive(true);
				return pooled;
			}
		}
		GameObject prefab = Resources.Load<GameObject>("Prefabs/" + name);
		// A missing prefab still yields an empty GameObject with the requested name, so callers
		// never get null.
		GameObject obj = prefab != null ? Object.Instantiate(prefab) : new GameObject();
		if (prefab == null)
		{
			Debug.LogError("ObjectPool: missing prefab Prefabs/" + name);
		}
		obj.name = name;
		return obj;
	}

	/// <summary>
	/// 隐藏并放回池中；同一对象重复回收只记一次。
	/// </summary>
	public void RecycleObj(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		go.SetActive(false);
		List<GameObject> list;
		if (!m_pool.TryGetValue(go.name, out list))
		{
			list = new List<GameObject>();
			m_pool.Add(go.name, list);
		}
		if (!list.Contains(go))
		{
			list.Add(go);
		}
	}
}
