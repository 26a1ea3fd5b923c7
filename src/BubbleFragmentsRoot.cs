using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This flies a bubble's fragments from a tile to the fragment counter and calls back when they
/// arrive.
/// </summary>
public class BubbleFragmentsRoot : MonoBehaviour
{
    /// <summary>
    /// This is how many seconds the fragments take to arrive.
    /// </summary>
    private float m_flyTime = 0.5f;

    public void SetParent(RectTransform root)
    {
        transform.SetParent(root, false);
    }

    /// <summary>
    /// from and to are in the local space of the parent root.
    /// </summary>
    public void CreatFragments(Vector3 from, Vector3 to, Action onDone, BubbleFragmentSenderData data)
    {
        List<Transform> fragments = new List<Transform>();
        for (int i = 0; i < data.chip_count; i++)
        {
            GameObject fragment = new GameObject("Fragment");
            fragment.AddComponent<Image>();
            fragment.transform.SetParent(transform, false);
            fragments.Add(fragment.transform);
        }
        StartCoroutine(Fly(fragments, from, to, onDone));
    }

    private IEnumerator Fly(List<Transform> fragments, Vector3 from, Vector3 to, Action onDone)
    {
        for (float timer = 0f; timer < m_flyTime; timer += Time.deltaTime)
        {
            foreach (Transform fragment in fragments)
            {
                fragment.localPosition = Vector3.Lerp(from, to, timer / m_flyTime);
            }
            yield return null;
        }
        foreach (Transform fragment in fragments)
        {
            Destroy(fragment.gameObject);
        }
        onDone();
    }
}
