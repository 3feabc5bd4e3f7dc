/*
 * Drives the sign-in screen through its buttons and checks a claim, a refused second claim on the
 * same day, the wrap past a short last week, and the doubled pay. Each test sets Save.SignInTime
 * and Save.WhitchDay before running the frames in which the menu opens the sign view by itself, so
 * the saved state must be set first.
 */
using UnityStandIn;
using Xunit;

public class SignTests : Fixture
{
    /// <summary>
    /// Makes the first Star entry today's claim, then lets the menu slide in and open the sign-in
    /// screen by itself.
    /// </summary>
    SignIn OpenOnStarDay()
    {
        // The index doubles as the claim count, and % 7 gives its place in the week; for example,
        // index 9 gives weekday 2.
        int day = Game.ReadSignInList.FindIndex(e => e.Type == "Star");
        Save.SignInTime = day;
        Save.WhitchDay = day % 7;
        Run("frames 80");
        Assert.NotNull(UIManager.Instance.GetUI<UISignView>());
        return Game.ReadSignInList[day];
    }

    [Fact]
    public void SignInOnAStarDayAddsItsNumAndRecordsTheDay()
    {
        SignIn si = OpenOnStarDay();
        int stars = Save.StarNum, day = Save.SignInTime;

        Assert.Equal("clicked UI_SignView/btn_SignIn", Run("click UI_SignView/btn_SignIn"));

        Assert.Equal(stars + si.Num, Save.StarNum);
        Assert.Equal(day + 1, Save.SignInTime);
        Assert.Equal(System.DateTime.Now.Date, Save.LastSignInTime.Date);
    }

    [Fact]
    public void AClaimCountInTheListsLastPartWeekStartsAgainAtTheFirstWeek()
    {
        // With a count that is a multiple of seven, appending three rows leaves the last week
        // three short, so a count of 7 falls in that short week.
        Game.ReadSignInList.AddRange(Game.ReadSignInList.GetRange(0, 3));
        Save.SignInTime = 7;
        Run("frames 80");

        Assert.Contains("UI_SignView/Content/Day7/DayText = Day 7", Run("show"));
        Run("click UI_SignView/btn_SignIn");
        Assert.Equal(1, Save.SignInTime);
    }

    [Fact]
    public void ASecondClaimOnTheSameDayIsRefused()
    {
        OpenOnStarDay();
        Run("click UI_SignView/btn_SignIn");
        Run("click UI_SignView/btn_CloseView");
        Run("click UI_SelectView/btn_SignInButton");
        int stars = Save.StarNum, day = Save.SignInTime;

        Assert.NotEqual("clicked UI_SignView/btn_SignIn", Run("click UI_SignView/btn_SignIn"));
        Assert.NotEqual("clicked UI_SignView/btn_DoubleSignIn", Run("click UI_SignView/btn_DoubleSignIn"));

        Assert.Equal(stars, Save.StarNum);
        Assert.Equal(day, Save.SignInTime);
    }

    [Fact]
    public void TheDoublePaysNumTimesTheWheelsMultiplier()
    {
        SignIn si = OpenOnStarDay();
        int stars = Save.StarNum;

        Run("click UI_SignView/btn_DoubleSignIn");
        // The double claim first spins a wheel, and 240 frames let it stop and set Game.TotalBei
        // before the pay is read.
        Engine.Step(240);

        Assert.Equal(stars + si.Num * Game.TotalBei, Save.StarNum);
        Assert.True(Game.TotalBei >= 2);
    }
}
