/// <summary>
/// A screen type that adds no members to UIBase.
/// </summary>
public class UIRankView : UIBase
{
}
