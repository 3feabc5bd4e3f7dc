using UnityStandIn;
using Xunit;

/// <summary>
/// The shop's payments through the ad and billing stand-ins, from the menu's shop button.
/// </summary>
public class ServicesTests : Fixture
{
    public ServicesTests()
    {
        // The menu's and then the shop's buttons get their listeners once their slide-ins end.
        Run("frames 120");
        Run("click UI_SelectView/btn_VipButton");
        Run("frames 120");
    }

    [Fact]
    public void FreeVideoPaysSixtyStars()
    {
        int stars = Save.StarNum;
        Assert.Equal("clicked UI_ShopView/btn_FreeVideo", Run("click UI_ShopView/btn_FreeVideo"));
        Assert.Equal(stars + 60, Save.StarNum);
        Assert.Contains(" = +60", Run("show"));
    }

    [Fact]
    public void OnlyAPaidPurchaseAddsStars()
    {
        int stars = Save.StarNum;
        Run("click UI_ShopView/btn_300Crystal");
        Assert.Equal(stars, Save.StarNum);
        Assert.DoesNotContain("+300", Run("show"));

        StoreStandIn.PayNext = true;
        Run("click UI_ShopView/btn_300Crystal");
        Assert.Equal(stars + 300, Save.StarNum);
        Assert.Contains(" = +300", Run("show"));
    }

    [Fact]
    public void NoAdsSetsNoAdsAndAddsAThousand()
    {
        int stars = Save.StarNum;
        StoreStandIn.PayNext = true;
        Run("click UI_ShopView/btn_RemoveAd");
        Assert.True(Save.NoAds);
        Assert.Equal(stars + 1000, Save.StarNum);
    }
}
