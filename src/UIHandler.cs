/// <summary>
/// Base for view handlers built by HandlerCreator through reflection. Subclasses must keep the
/// single-UIBase constructor, and the base ignores the argument.
/// </summary>
public abstract class UIHandler
{
    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="ViewComponent">对应的UI界面的脚本</param>
    public UIHandler(UIBase ViewComponent)
    {

    }
}
