/*
 * Exercises the ball collection and the first daily mission: the collection is built, an owned
 * ball is equipped, a priced ball is bought with enough and with too few stars, and Normal baskets
 * are played up to the daily goal. At and Content look up live transforms under the root named
 * Canvas, so the asserts read the built objects directly instead of the text of show.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class PrefabsTests : Fixture
{
    static Transform At(string path)
    {
        // Engine.Lookup follows a slash path below the Canvas transform; First throws if no root
        // is named Canvas.
        return Engine.Lookup(Engine.Roots.First(g => g.name == "Canvas").transform, path);
    }

    static Transform Content()
    {
        return At("UI_BallView/PanelPool/BallAll/Viewport/Content");
    }

    /// <summary>
    /// Lets the menu slide in, closes the sign-in screen it opens, and opens the ball collection.
    /// </summary>
    static void OpenBallView()
    {
        Run("frames 80");
        Run("click UI_SignView/btn_CloseView");
        Assert.Equal("clicked UI_SelectView/btn_BallButton", Run("click UI_SelectView/btn_BallButton"));
    }

    /// <summary>
    /// A locked ball with a price, dimmed on the All tab.
    /// </summary>
    static Ball PricedBall()
    {
        // KG serves as the price in stars: the tests set StarNum just above and just below it.
        return Game.ReadBallList.First(b => b.YT == "C" && b.KG != 1);
    }

    [Fact]
    public void OpeningTheBallCollectionBuildsEveryBallAndMarksTheEquippedOne()
    {
        OpenBallView();

        // One entry per ball, each named by BallName, which the Find calls below rely on.
        Assert.Equal(108, Content().childCount);
        Assert.True(Content().Find(Save.BallSprite + "/Right").gameObject.activeSelf);
        // Exactly one of the 108 entries has its Right mark on.
        Assert.Equal(1, Enumerable.Range(0, 108).Count(i => Content().GetChild(i).Find("Right").gameObject.activeSelf));
    }

    [Fact]
    public void ChoosingAnOwnedBallMarksItAndTheGameViewThrowsIt()
    {
        // Balls with YT "R" are picked as owned; skipping the equipped one makes the change
        // visible.
        string name = Game.ReadBallList.First(b => b.YT == "R" && b.BallName != Save.BallSprite).BallName;
        OpenBallView();

        Run("click UI_BallView/PanelPool/BallAll/Viewport/Content/" + name + "/Button");
        Assert.True(Content().Find(name + "/Right").gameObject.activeSelf);
        Run("click UI_BallView/btn_CloseView");
        // Two frames pass before the game view's NewBall sprite is read.
        Run("frames 2");

        Assert.Equal(name, Save.BallSprite);
        Assert.Equal(name, UIManager.Instance.GetUI<UIGameView>().NewBall.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void BuyingAPricedBallWithEnoughStarsSpendsThemAndOwnsIt()
    {
        Ball ball = PricedBall();
        // KG + 5 leaves exactly 5 stars after the purchase.
        Save.StarNum = ball.KG + 5;
        OpenBallView();

        Run("click UI_BallView/PanelPool/BallAll/Viewport/Content/" + ball.BallName + "/Button");
        Assert.Equal("clicked UI_BallView/BuyPage/btn_YesButton", Run("click UI_BallView/BuyPage/btn_YesButton"));

        Assert.Equal(5, Save.StarNum);
        Assert.Contains(ball.BallName, Save.HaveGetBall);
        Assert.True(Content().Find(ball.BallName + "/Right").gameObject.activeSelf);
        // The bought ball becomes the only entry with Right on.
        Assert.Equal(1, Enumerable.Range(0, 108).Count(i => Content().GetChild(i).Find("Right").gameObject.activeSelf));
    }

    [Fact]
    public void BuyingWithTooFewStarsOpensTheShopAndSpendsNothing()
    {
        Ball ball = PricedBall();
        // One star short of the price.
        Save.StarNum = ball.KG - 1;
        OpenBallView();

        Run("click UI_BallView/PanelPool/BallAll/Viewport/Content/" + ball.BallName + "/Button");
        Run("click UI_BallView/BuyPage/btn_YesButton");

        Assert.Equal(ball.KG - 1, Save.StarNum);
        Assert.DoesNotContain(ball.BallName, Save.HaveGetBall);
        // The shop opens in place of the purchase.
        Assert.True(At("UI_ShopView").gameObject.activeSelf);
    }

    [Fact]
    public void ReachingTheFirstDailyMissionPaysItsRewardAndMovesToTheNext()
    {
        DailyMission first = Game.ReadDailyMissionList[0];
        Run("frames 80");
        Run("click UI_SignView/btn_CloseView");
        Run("click UI_SelectView/btn_ModeButton");
        Run("click UI_ModesView/btn_Normal");
        int stars = Save.StarNum;

        // Tj is the goal count of the first daily mission; each pass is one full basket.
        for (int i = 0; i < first.Tj; i++)
        {
            Run("swipe 540 960 540 1400");
            foreach (string line in new[] { "BallLine", "LineOne", "LineTwo", "LineThree" }) Run("hit " + line);
            Run("leave DestoryLine2");
        }
        Run("frames 10");

        // MissionNum moves from 0 to 1 and the award is added once.
        Assert.Equal(1, Save.MissionNum);
        Assert.Equal(stars + int.Parse(first.Award), Save.StarNum);
        Assert.Contains("UI_DailyMissionView/SmallBg/text_DiamondText = " + first.Award, Run("show"));
    }
}
