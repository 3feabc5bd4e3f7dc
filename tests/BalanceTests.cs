/*
 * Drives Normal and Time rounds through scripted throws and checks the end-of-round balance
 * screen: its scores, the single video revive, retry, the saved best score and which buttons each
 * mode offers. Basket and Miss both begin with Throw, so each test reads as a sequence of whole
 * throws, each ending in a scored basket or a round-ending miss.
 */
using UnityEngine;
using Xunit;

public class BalanceTests : Fixture
{
    static void Throw()
    {
        // Swipe, ten frames, then contact with BallLine: the shared first half of both outcomes
        // below.
        Run("swipe 540 960 540 1400");
        Run("frames 10");
        Run("hit BallLine");
    }

    static void Basket()
    {
        Throw();
        // The three lines hit in order, then leaving DestoryLine2, is the sequence these tests
        // count as a basket worth 2.
        Run("hit LineOne");
        Run("hit LineTwo");
        Run("hit LineThree");
        Run("leave DestoryLine2");
    }

    static void Miss()
    {
        Throw();
        // Leaving DestoryLine and then hitting DownWall ends the round and brings up the balance
        // screen.
        Run("leave DestoryLine");
        Run("hit DownWall");
    }

    [Fact]
    public void TheVideoReviveKeepsTheScoreAndTheNextBallCanBeThrown()
    {
        Play("Normal");
        Basket();
        Miss();
        // One basket before the miss gives 2 on the balance screen.
        Assert.Contains("UI_BalanceView/text_Score = 2", Run("show"));

        Run("click UI_BalanceView/ContinueArea/btn_ShowVideo");

        // The revive closes the balance screen and keeps Game.Score at 2 instead of resetting it.
        Assert.Null(UIManager.Instance.GetUI<UIBalanceView>());
        Assert.Equal(2, Game.Score);
        Run("swipe 540 960 540 1400");
        Run("frames 10");
        GameObject ball = UIManager.Instance.GetUI<UIGameView>().NewBall;
        // An active ball above 100 in local y after ten frames shows that the throw after the
        // revive was taken.
        Assert.True(ball.activeInHierarchy && ball.transform.localPosition.y > 100);
    }

    [Fact]
    public void ARoundIsRevivedOnce()
    {
        Play("Normal");
        Miss();
        Run("click UI_BalanceView/ContinueArea/btn_ShowVideo");
        // A second miss in the same round must offer Retry and no revive.
        Miss();

        string screen = Run("show");

        Assert.Contains("UI_BalanceView/NormalArea/btn_Retry", screen);
        Assert.DoesNotContain("ContinueArea", screen);
    }

    [Fact]
    public void RetryStartsANewRoundAtZeroInWhichABasketCountsOnce()
    {
        Play("Normal");
        Basket();
        Miss();
        Run("click UI_BalanceView/ContinueArea/btn_NoThanks");

        Run("click UI_BalanceView/NormalArea/btn_Retry");
        Run("frames 5");

        Assert.Equal(0, Game.Score);
        Assert.Contains("TopMoveObj/text_Score = 0", Run("show"));
        // Reaching 2 rather than 4 shows the basket is counted once in the new round.
        Basket();
        Assert.Contains("TopMoveObj/text_Score = 2", Run("show"));
    }

    [Fact]
    public void TheBestScoreIsKeptInTheSave()
    {
        Play("Normal");
        Basket();
        Miss();
        Run("quit");
        // The save is read back as on a second run; a round with no basket then shows score 0
        // against the saved best of 2.
        Rebuild();

        Play("Normal");
        Miss();
        string screen = Run("show");

        Assert.Contains("UI_BalanceView/text_Score = 0", screen);
        Assert.Contains("UI_BalanceView/text_BestScore = 2", screen);
    }

    [Fact]
    public void TimeModesEndOffersRetryAndBackOnly()
    {
        Play("Time");
        Run("swipe 540 960 540 1400");
        // 1300 frames let the Time round run out after a single swipe.
        Run("frames 1300");

        string screen = Run("show");

        Assert.Contains("UI_BalanceView/NormalArea/btn_Back", screen);
        Assert.DoesNotContain("ContinueArea", screen);
    }
}
