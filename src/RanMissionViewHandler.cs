/*
 * Casts the component to UIRanMissionView and keeps it; no callbacks are wired.
 */
using UnityEngine;

public class RanMissionViewHandler : UIHandler
{
    UIRanMissionView View;

    public RanMissionViewHandler(UIBase component) : base(component)
    {
        View = (UIRanMissionView)component;
    }
}
