/*
 * A handler with no bindings; Print only logs its class name.
 */
using UnityEngine;

public class TestViewHandler : UIHandler
{
    public TestViewHandler(UIBase component) : base(component)
    {
    }

    public void Print()
    {
        Debug.Log("TestViewHandler");
    }
}
