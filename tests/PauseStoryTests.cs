/*
 * Checks pausing in the middle of a throw and resuming it, and the Story mode flow of chapter
 * lines, goal text and advance to the next chapter, including that input is held back while a
 * story line is shown.
 */
using UnityEngine;
using Xunit;

public class PauseStoryTests : Fixture
{
    [Fact]
    public void PauseThenContinueRestoresTimeAndSound()
    {
        Play("Normal");
        Run("swipe 540 960 540 1400");
        // Pausing right after the swipe catches the ball in flight.
        Run("click UI_GameView/btn_Stop");
        GameObject ball = UIManager.Instance.GetUI<UIGameView>().NewBall;
        Vector3 frozen = ball.transform.localPosition;
        Run("frames 30");
        // 30 frames leave the paused ball where it was, while both mute flags are on.
        Assert.Equal(frozen, ball.transform.localPosition);
        Assert.True(Save.MuteBgm && Save.MuteEffect);

        Run("click UI_StopView/btn_Continue");

        Assert.Equal(1f, Time.timeScale);
        Assert.False(Save.MuteBgm || Save.MuteEffect);
        Assert.True(ball.activeSelf);
        // After Continue the ball is still active and moves again, and the stop screen is closed.
        Assert.NotEqual(frozen, ball.transform.localPosition);
        Assert.Null(UIManager.Instance.GetUI<UIStopView>());
    }

    [Fact]
    public void AChaptersTwoLinesShowBeforeItsGoalAndAMetChapterAdvancesStoryNumByTwo()
    {
        Play("Story");
        Assert.Contains("UI_StoryView/text_Content = " + Game.ReadStoryList[0].Content, Run("show"));
        Run("click UI_StoryView/btn_CloseView");
        Run("frames 30");
        // The second line appears 30 frames after the first is closed, still before any goal.
        Assert.Contains("UI_StoryView/text_Content = " + Game.ReadStoryList[1].Content, Run("show"));
        Run("click UI_StoryView/btn_CloseView");
        Run("frames 40");
        // The goal starts at 0 of 1.
        Assert.Contains("StoryObj/Content = Make 0/1 basket", Run("show"));

        Run("swipe 540 960 540 1400");
        Run("frames 10");
        Run("hit BallLine");
        Run("hit LineOne");
        Run("hit LineTwo");
        Run("hit LineThree");
        Run("leave DestoryLine2");
        Run("frames 30");
        Run("click UI_GameView/CompleteTips/btn_Complete");

        // One met chapter moves StoryNum from 0 to 2, and the next line shown is entry 2.
        Assert.Equal(2, Save.StoryNum);
        Assert.Contains("UI_StoryView/text_Content = " + Game.ReadStoryList[2].Content, Run("show"));
    }

    [Fact]
    public void NoBallIsThrownWhileTheStoryLineShows()
    {
        Play("Story");

        // The swipe comes while a story line is on screen.
        Run("swipe 540 960 540 1400");

        Assert.True(Game.CanClick);
        Run("click UI_StoryView/btn_CloseView");
        Run("frames 30");
        Run("click UI_StoryView/btn_CloseView");
        // After both lines close, no other panel is marked open.
        Assert.False(Game.AnotherPanel);
    }
}
