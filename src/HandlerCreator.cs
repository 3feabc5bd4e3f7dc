/*
 * Creates a view's handler by reflection when the object awakes and registers it with UIManager
 * under HandlerName; OnDestroy unregisters it.
 */
using UnityEngine;

public class HandlerCreator : MonoBehaviour
{
    public string HandlerName;
    public UIBase ViewComponent;

    void Awake()
    {
        if (!string.IsNullOrEmpty(HandlerName))
        {
            // For example, "BalanceView" resolves "BalanceViewHandler". A bare name only finds
            // types in the calling assembly or mscorlib, and a null result makes CreateInstance
            // throw.
            System.Type t = System.Type.GetType(HandlerName + "Handler");
            // The handler type needs a public constructor taking exactly one UIBase.
            UIHandler handler = System.Activator.CreateInstance(t, new object[] { ViewComponent }) as UIHandler;
            MonoSingleton<UIManager>.Instance.RegisterHandler(HandlerName, handler);
        }
    }

    void OnDestroy()
    {
        // Runs even when HandlerName was empty and nothing was registered.
        MonoSingleton<UIManager>.Instance.RemoveHandler(HandlerName);
    }
}
