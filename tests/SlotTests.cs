/*
 * Opens the slot screen from the menu and checks that a free spin stamps Save.LastSpinTime and
 * adds one item from the ball, rim or spray pools. It also checks that a second free spin at once
 * changes nothing, and that a star spin one star short spends nothing and opens the shop instead.
 */
using System;
using Xunit;

public class SlotTests : Fixture
{
    void OpenSlot()
    {
        // The sign view opens by itself during these frames and is closed so that the menu's slot
        // button can take the click.
        Run("frames 80");
        Run("click UI_SignView/btn_CloseView");
        Assert.Equal("clicked UI_SelectView/btn_SlotButton", Run("click UI_SelectView/btn_SlotButton"));
    }

    /// <summary>
    /// Sums the owned items of all three kinds, so a grant of any one kind raises it by exactly
    /// one.
    /// </summary>
    static int Owned => Save.HaveGetBall.Count + Save.HaveGetKuang.Count + Save.HaveGetSpray.Count;

    [Fact]
    public void AFreeSpinWritesLastSpinTimeAndGrantsAPoolItem()
    {
        OpenSlot();
        int owned = Owned;

        Assert.Equal("clicked UI_SlotView/btn_FreeSpin", Run("click UI_SlotView/btn_FreeSpin"));

        Assert.True(DateTime.Now - Save.LastSpinTime < TimeSpan.FromMinutes(1));
        Assert.Equal(owned + 1, Owned);
        Assert.True(Game.CjBallList.Exists(e => Save.HaveGetBall.Contains(e.BallName))
            || Game.CjKuangList.Exists(e => Save.HaveGetKuang.Contains(e.KuangName))
            || Game.CjSprayList.Exists(e => Save.HaveGetSpray.Contains(e.SprayName)));
    }

    [Fact]
    public void ASecondFreeSpinAtOnceIsRefused()
    {
        OpenSlot();
        Run("click UI_SlotView/btn_FreeSpin");
        DateTime last = Save.LastSpinTime;
        int owned = Owned;

        Assert.NotEqual("clicked UI_SlotView/btn_FreeSpin", Run("click UI_SlotView/btn_FreeSpin"));

        Assert.Equal(last, Save.LastSpinTime);
        Assert.Equal(owned, Owned);
    }

    [Fact]
    public void AStarSpinWithTooFewStarsSpendsNothingAndOpensTheShop()
    {
        OpenSlot();
        Save.StarNum = UIManager.Instance.GetUI<UISlotView>().SpinPrice - 1;
        int owned = Owned;

        Run("click UI_SlotView/btn_StarSpin");

        Assert.Equal(UIManager.Instance.GetUI<UISlotView>().SpinPrice - 1, Save.StarNum);
        Assert.Equal(owned, Owned);
        Assert.NotNull(UIManager.Instance.GetUI<UIShopView>());
    }
}
