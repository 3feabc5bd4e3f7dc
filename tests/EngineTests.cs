/*
 * Covers two parts of screen handling: a screen opened by name registers its view and handler and
 * routes a click to that handler, and the menu ignores clicks until its slide-in has run on scaled
 * time.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The engine stand-in as the game's own screens use it.
/// </summary>
public class EngineTests : Fixture
{
    [Fact]
    public void AScreenFromItsPrefabRegistersItselfAndItsHandlerAndAClickReachesTheHandler()
    {
        UIManager.Instance.ShowUI("SettingView");
        Assert.NotNull(UIManager.Instance.GetUI<UISettingView>());
        Assert.NotNull(UIManager.Instance.GetHandler<SettingViewHandler>());
        Run("frames 1");
        // Reading the flag first lets the assert check a toggle without a fixed starting value.
        bool vibrate = Save.IsVibrate;

        Run("click UI_SettingView/btn_Vibrate");

        Assert.NotEqual(vibrate, Save.IsVibrate);
    }

    [Fact]
    public void TheMenuTakesClicksOnlyOnceItsSlideInHasRunAndNotWhileTimeIsStopped()
    {
        Save.LastSignInTime = DateTime.Now;
        // 30 frames are too few for the slide-in, so the first click is ignored.
        Run("frames 30");
        Run("click UI_SelectView/btn_SettingButton");
        Assert.Null(UIManager.Instance.GetUI<UISettingView>());

        // With timeScale 0, the 120 frames add no slide-in progress.
        Time.timeScale = 0;
        Run("frames 120");
        Run("click UI_SelectView/btn_SettingButton");
        Assert.Null(UIManager.Instance.GetUI<UISettingView>());

        Time.timeScale = 1;
        // 40 scaled frames on top of the first 30 complete the slide-in.
        Run("frames 40");
        Run("click UI_SelectView/btn_SettingButton");
        Assert.NotNull(UIManager.Instance.GetUI<UISettingView>());
    }
}
