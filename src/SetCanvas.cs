/*
 * Chooses the CanvasScaler match in Start: width (0) when the screen is taller than 16:9,
 * otherwise height (1).
 */
using UnityEngine;


public class SetCanvas : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {
        float targetaspect = 16.0f / 9.0f;
        // This is height divided by width: 2400x1080 gives 2.22 > 1.78, so width; 1920x1080 gives
        // 1.78, not greater, so height.
        float windowaspect = (float)Screen.height / (float)Screen.width;
        if(windowaspect > targetaspect)
        {
            transform.GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight = 0;
        }
        else
        {
            transform.GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight = 1;
        }
    }
    
}
