using Xunit;

/// <summary>
/// The random mission in a Normal game. CreateNewBall opens it by chance from a score of 5; here it
/// is opened as CreateNewBall does, with the table cut to the rows of one type so the pick is known.
/// </summary>
public class RanMissionTests : Fixture
{
    public RanMissionTests()
    {
        Run("frames 90");
        Run("click UI_SignView/btn_CloseView");
        Run("click UI_SelectView/btn_ModeButton");
        Run("click UI_ModesView/btn_Normal");
        Run("frames 60");
    }

    static RanMission Open(int type)
    {
        Game.ReadRanMissionList.RemoveAll(e => e.Lx != type);
        UIManager.Instance.ShowUI("RanMissionView");
        Run("frames 1");
        return Game.ReadRanMissionList[0];
    }

    /// <summary>
    /// A basket, swish or after the rim, up to the ball leaving the play; the daily mission's
    /// reward, when it shows, is dismissed afterwards.
    /// </summary>
    static void Basket(bool rim, bool leave = true)
    {
        Run("swipe 540 960 540 1400");
        Run("hit BallLine");
        if (rim) Run("hit LeftKuang");
        Run("hit LineOne");
        Run("hit LineTwo");
        Run("hit LineThree");
        if (!leave) return;
        Run("leave RightWall");
        Run("frames 30");
        Run("click UI_DailyMissionView/btn_Yes");
    }

    [Fact]
    public void ATypeOneMissionCountsSwishesOnly()
    {
        RanMission r = Open(1);

        Basket(true);
        Basket(false);

        Assert.Equal(1, Game.ranScore);
        Assert.Contains("UI_RanMissionView/text_Score = 1/" + r.Tj, Run("show"));
    }

    [Fact]
    public void MeetingTheTargetPaysItsAwardAndTheRoundGoesOn()
    {
        RanMission r = Open(1);
        for (int i = 1; i < r.Tj; i++) Basket(false);
        int stars = Save.StarNum;

        Basket(false, false);

        Assert.Equal(stars + r.Award, Save.StarNum);
        Assert.False(Game.OpenRanMission);
        Run("leave RightWall");
        Run("frames 70");
        Assert.Null(UIManager.Instance.GetUI<UIRanMissionView>());
        Assert.True(Game.CanClick);
    }

    [Fact]
    public void RunningOutOfBallsEndsItWithoutPay()
    {
        RanMission r = Open(1);
        for (int i = 1; i < r.Xz; i++) Basket(true);
        Basket(true, false);
        int stars = Save.StarNum;

        Run("leave RightWall");

        Assert.Equal(stars, Save.StarNum);
        Assert.False(Game.OpenRanMission);
        Assert.True(UIManager.Instance.GetUI<UIRanMissionView>().CanExit);
    }
}
