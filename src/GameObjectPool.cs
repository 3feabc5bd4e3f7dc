/*
 * Keeps deactivated objects in lists keyed by GameObject name and hands them back before
 * instantiating new ones. CreateObject reuses the first pooled object under prefab.name,
 * reparenting and activating it. Otherwise it instantiates one and renames it to the prefab's
 * name, so it returns to that same list. CloseGameObjectDelay deactivates an object after a delay
 * and pools it under its current name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses closed clones, by prefab name, instead of instantiating new ones.
/// </summary>
public class GameObjectPool : MonoSingleton<GameObjectPool>
{
    private Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

    public GameObject CreateObject(GameObject prefab, Transform parent)
    {
        GameObject go;
        List<GameObject> list;
        if (pool.TryGetValue(prefab.name, out list))
        {
            // A pooled object destroyed with its parent is dropped.
            list.RemoveAll(e => e == null);
        }
        if (list != null && list.Count > 0)
        {
            go = list[0];
            list.RemoveAt(0);
            go.transform.SetParent(parent);
            go.SetActive(true);
        }
        else
        {
            go = Instantiate(prefab, parent);
            go.name = prefab.name;
        }
        return go;
    }

    public void CloseGameObjectDelay(GameObject go, float delay)
    {
        StartCoroutine(CloseGameObject(go, delay));
    }

    IEnumerator CloseGameObject(GameObject go, float delay)
    {
        yield return new WaitForSeconds(delay);
        // An object destroyed during the wait is skipped.
        if (go == null) yield break;
        go.SetActive(false);
        if (!pool.ContainsKey(go.name))
        {
            pool.Add(go.name, new List<GameObject>());
        }
        pool[go.name].Add(go);
    }
}
