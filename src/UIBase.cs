/*
 * Base for every view. Awake registers the view with UIManager under ViewName. Show activates it
 * and draws it above its siblings. ChangeUI shows another view and can close this one.
 * RequireComponent ensures a HandlerCreator is present, so each view also gets a handler.
 */
using UnityEngine;

[RequireComponent(typeof(HandlerCreator))]
public class UIBase : MonoBehaviour
{
    public string ViewName;

    /// <summary>
    /// A subclass with its own Awake replaces this one for Unity, skipping registration unless it
    /// calls base.Awake().
    /// </summary>
    public void Awake()
    {
        MonoSingleton<UIManager>.Instance.RegisterUI(ViewName, this);
    }

    /// <summary>
    /// 激活当前UI
    /// </summary>
    public virtual void Show()
    {
        gameObject.SetActive(true);
        // The last sibling renders last, so the view appears on top within its parent.
        transform.SetAsLastSibling();
    }

    /// <summary>
    /// 关闭自己
    /// </summary>
    public virtual void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 切换UI
    /// </summary>
    public void ChangeUI(string name, bool closeSelf = false)
    {
        // The target is shown before this view closes.
        MonoSingleton<UIManager>.Instance.ShowUI(name);
        if (closeSelf)
        {
            Close();
        }
    }
}
