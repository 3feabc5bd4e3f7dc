/*
 * Covers the mode screen and mission list as reached from the menu: how a Normal basket scores, a
 * table mission played to completion with its award, and the return to Normal after a failed
 * mission. The constructor leaves each test on the modes screen. Basket sends the hoop contacts
 * directly without stepping frames, so each test fixes the exact order of contacts.
 */
using Xunit;

/// <summary>
/// Mode select and mission list, from the menu through the start's commands.
/// </summary>
public class ModesMissionTests : Fixture
{
    public ModesMissionTests()
    {
        // The menu slides in and opens the day's sign-in over it; close that, then open the modes.
        Run("frames 90");
        Run("click UI_SignView/btn_CloseView");
        Run("click UI_SelectView/btn_ModeButton");
    }

    /// <summary>
    /// One throw through the hoop's contacts, touching the rim first when asked.
    /// </summary>
    static void Basket(bool rim)
    {
        Run("swipe 540 960 540 1400");
        Run("hit BallLine");
        // LeftKuang between BallLine and the lines is the rim touch that lowers a basket from 2 to
        // 1, as the second InlineData case expects.
        if (rim) Run("hit LeftKuang");
        Run("hit LineOne");
        Run("hit LineTwo");
        Run("hit LineThree");
    }

    [Theory]
    [InlineData(false, 2)]
    [InlineData(true, 1)]
    public void ANormalBasketScoresTwoForASwishAndOneAfterTheRim(bool rim, int score)
    {
        // Run answers "clicked <path>" for the click, so the equality shows the click reached this
        // button.
        Assert.Equal("clicked UI_ModesView/btn_Normal", Run("click UI_ModesView/btn_Normal"));
        Run("frames 60");

        Basket(rim);

        Assert.Equal("Normal", Game.GameMode);
        Assert.Equal(score, Game.Score);
    }

    [Fact]
    public void AModelOneMissionCompletesPaysItsAwardAndIsMarkedInTheList()
    {
        // First table mission of Model 1 that pays Diamond; below, XZ is the number of baskets
        // needed and Award the stars added.
        Mission m = Game.ReadMissionList.Find(e => e.Model == 1 && e.AwardType == "Diamond");
        int stars = Save.StarNum;
        Run("click UI_ModesView/btn_Special");
        // Grid children are named by mission Num.
        Run("click UI_MissionView/Grid/" + m.Num + "/btn_Select");
        Assert.Contains("UI_MissionView/Tips/text_Content = " + m.Text, Run("show"));
        Run("click UI_MissionView/Tips/btn_Yes");
        Run("frames 60");

        for (int i = 0; i < m.XZ; i++)
        {
            Basket(false);
            // Each basket is followed by a DownWall hit before the next throw.
            Run("hit DownWall");
        }

        // MissionStatus is indexed by Num - 1, so mission 1 is entry 0.
        Assert.Equal("Complete", Save.MissionStatus[m.Num - 1]);
        Assert.Equal(stars + int.Parse(m.Award), Save.StarNum);
        // Closing the reward screen returns to the list, which then shows the Complete mark.
        Run("click UI_DailyMissionView/btn_Yes");
        Assert.Contains("UI_MissionView/Grid/" + m.Num + "/Complete = Complete", Run("show"));
    }

    [Fact]
    public void AfterAFailedMissionTheModeScreenShownAgainStartsANormalGame()
    {
        Run("click UI_ModesView/btn_Special");
        Run("click UI_MissionView/Grid/1/btn_Select");
        Run("click UI_MissionView/Tips/btn_Yes");
        Run("frames 60");
        Run("swipe 540 960 540 1400");
        Run("hit BallLine");
        // BallLine then DownWall, with none of the lines, is a miss that fails mission 1 and shows
        // the fail tips.
        Run("hit DownWall");
        Assert.Equal("clicked UI_GameView/FailTips/btn_Fail", Run("click UI_GameView/FailTips/btn_Fail"));

        // The mode screen shown again still starts a Normal game, not the failed mission.
        Assert.Equal("clicked UI_ModesView/btn_Normal", Run("click UI_ModesView/btn_Normal"));

        Assert.Equal("Normal", Game.GameMode);
        Assert.NotNull(UIManager.Instance.GetUI<UIGameView>());
    }
}
