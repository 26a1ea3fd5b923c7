using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This keeps pushed objects by their resource path and hands them out again before it loads new
/// ones.
/// </summary>
public class ResourcePool
{
    public static ResourcePool Instance = new ResourcePool();

    private Dictionary<string, Stack<GameObject>> m_pool = new Dictionary<string, Stack<GameObject>>();

    public GameObject Pop(string path)
    {
        Stack<GameObject> pooled;
        if (m_pool.TryGetValue(path, out pooled) && pooled.Count > 0)
        {
            return pooled.Pop();
        }
        return Object.Instantiate(Resources.Load<GameObject>(path));
    }

    public void Push(string path, GameObject go)
    {
        go.SetActive(false);
        if (!m_pool.ContainsKey(path))
        {
            m_pool[path] = new Stack<GameObject>();
        }
        m_pool[path].Push(go);
    }
}
