/*
 * Casts the component to UIRankView and keeps it; no callbacks are wired.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankViewHandler : UIHandler
{
    public UIRankView View;

    public RankViewHandler(UIBase component) : base(component)
    {
        View = (UIRankView)component;
    }
}
