using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps screens and their handlers by name; a screen prefab must be at
/// Resources/Prefabs/UI/UI_&lt;name&gt;.
/// </summary>
public class UIManager : MonoSingleton<UIManager>
{
    private Dictionary<string, UIBase> UIDic = new Dictionary<string, UIBase>();
    private Dictionary<string, UIHandler> HandlerDic = new Dictionary<string, UIHandler>();

    /// <summary>
    /// 注册UI
    /// </summary>
    /// <param name="name">UI名字</param>
    /// <param name="ui">UI脚本</param>
    public void RegisterUI(string name, UIBase ui)
    {
        // The first registration under a name wins; later ones are dropped without notice.
        if (!UIDic.ContainsKey(name))
        {
            UIDic.Add(name, ui);
        }
    }
    /// <summary>
    /// 注册UIHandler
    /// </summary>
    /// <param name="name">XXX</param>
    /// <param name="handler">XXXHangler</param>
    public void RegisterHandler(string name, UIHandler handler)
    {
        if (!HandlerDic.ContainsKey(name))
        {
            HandlerDic.Add(name, handler);
        }
    }

    /// <summary>
    /// 移除UI
    /// </summary>
    /// <param name="name"></param>
    public void RemoveUI(string name)
    {
        if (UIDic.ContainsKey(name))
        {
            Destroy(UIDic[name].gameObject);
            UIDic.Remove(name);
        }

    }
    /// <summary>
    /// 移除Handler
    /// </summary>
    /// <param name="name"></param>
    public void RemoveHandler(string name)
    {
        if (HandlerDic.ContainsKey(name))
        {
            HandlerDic.Remove(name);
        }
    }

    /// <summary>
    /// 显示某个界面
    /// </summary>
    /// <param name="name"></param>
    public void ShowUI(string name)
    {
        UIBase ui;
        // Parents new screens to the first Canvas found, so a scene needs exactly one Canvas.
        Transform root = FindObjectOfType<Canvas>().transform;//重复性Canvas，只显示一个，所以找到第一个父节点
        if (UIDic.ContainsKey(name))//已经实例化过了不需要实例化最新切换界面的功能
        {
            ui = UIDic[name];
        }
        else//在界面没有被初始化之前，自动初始化一下
        {
            // A screen that is not yet registered is instantiated from its prefab; its UIBase is
            // expected to register itself, as this method does not.
            Transform tran = Instantiate(Resources.Load<GameObject>("Prefabs/UI/UI_" + name), root).transform;
            // Strips the "(Clone)" suffix so the object name matches the screen name.
            tran.name = tran.name.Replace("(Clone)", string.Empty);
            ui = tran.GetComponent<UIBase>();
        }
        ui.Show();//显示界面逻辑

    }
    /// <summary>
    /// 关闭某个UI
    /// </summary>
    /// <param name="name">UI名字</param>
    public void CloseUI(string name)
    {
        if (UIDic.ContainsKey(name))
        {
            UIDic[name].Close();
        }
    }

    /// <summary>
    /// 获取UI
    /// </summary>
    /// <typeparam name="T">UI类型</typeparam>
    /// <returns>UI</returns>
    public T GetUI<T>() where T : UIBase
    {
        // Drops the first two characters of the type name, so UIShopView maps to "ShopView"; a
        // type name shorter than two characters throws.
        string name = typeof(T).Name.Remove(0, 2);
        if (UIDic.ContainsKey(name))
        {
            return UIDic[name] as T;
        }
        return null;
    }

    /// <summary>
    /// 获取Handler
    /// </summary>
    /// <typeparam name="T">UIHandler类型(UI名字+Handelr)</typeparam>
    /// <returns>Handler</returns>
    public T GetHandler<T>() where T : UIHandler
    {
        // Removes every "Handler" in the type name, so ShopViewHandler maps to "ShopView".
        string name = typeof(T).Name.Replace("Handler", string.Empty);
        if (HandlerDic.ContainsKey(name))
        {
            return HandlerDic[name] as T;
        }
        return null;
    }
}
