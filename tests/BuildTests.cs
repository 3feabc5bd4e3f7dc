/*
 * Checks what survives a quit and a rebuild over the same save folder, and that a sound reuses a
 * finished clip object.
 */
using System;
using System.Linq;
using UnityStandIn;
using Xunit;

public class BuildTests : Fixture
{
    [Fact]
    public void QuitSavesAndTheNextRunReadsTheSaveBack()
    {
        Save.StarNum = 123;
        Save.LastSpinTime = new DateTime(2026, 1, 2, 3, 4, 5);
        Save.HaveGetBalBall.Add(Game.ReadBallList[5]);
        // Quit writes the save; Rebuild clears the SaveData singleton and builds again, so the
        // asserts read what was loaded.
        Run("quit");

        Rebuild();

        Assert.Equal(123, Save.StarNum);
        Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), Save.LastSpinTime);
        Assert.Equal(Game.ReadBallList[5].BallName, Save.HaveGetBalBall.Last().BallName);
        // The loaded star count reaches the screen.
        Assert.Contains("123", Run("show"));
    }

    [Fact]
    public void AStatusSavedForAMissionNoLongerInTheTableDoesNotStopTheStart()
    {
        // One more status than the mission table has rows.
        Save.MissionStatus.Add("Complete");
        Run("quit");

        Rebuild();

        // The extra entry is kept and start-up still gets as far as Facebook initialization.
        Assert.Equal(Game.ReadMissionList.Count + 1, Save.MissionStatus.Count);
        Assert.True(Facebook.Unity.FB.IsInitialized);
    }

    [Fact]
    public void ASoundReusesTheClipObjectThatAnEarlierSoundClosed()
    {
        AudioManager audio = AudioManager.Instance;
        audio.PlaySound(AudioType.pop);
        int children = audio.transform.childCount;
        // 120 frames let the first sound end; an unchanged child count means its object was
        // reused.
        Engine.Step(120);

        audio.PlaySound(AudioType.pop);

        Assert.Equal(children, audio.transform.childCount);
    }
}
