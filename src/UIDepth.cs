/*
 * Sets draw order once in Start: UI objects get a Canvas with overridden sorting, other objects
 * get the order on every child renderer.
 */
using UnityEngine;

public class UIDepth : MonoBehaviour
{
    public int order;
    public bool isUI = true;

    void Start()
    {
        if (isUI)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null)
            {
                // The nested Canvas with overrideSorting sorts independently of its parent canvas.
                canvas = gameObject.AddComponent<Canvas>();
            }
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
        else
        {
            // Only runs once in Start, and by default skips inactive children, so renderers added
            // or activated later keep their own order.
            Renderer[] renderers = GetComponentsInChildren<Renderer>();
            foreach (Renderer r in renderers)
            {
                r.sortingOrder = order;
            }
        }
    }

}
