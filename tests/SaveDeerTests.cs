/*
 * Plays the save-deer levels 6 to 8 and checks fail, retry, clear, pause and the retry sound.
 */
using UnityEngine;
using Xunit;

public class SaveDeerTests
{
    /// <summary>
    /// The attack case fails within 49 frames, about 1.63 s; the timeout case fails after 1803
    /// frames.
    /// </summary>
    [Theory]
    [InlineData("wait 60.1")]
    [InlineData("attack", "wait 1.6")]
    public void TimeOutOrAttackFailsAndRetryResets(params string[] commands)
    {
        Game.Play(6, commands);
        Assert.True(Game.Shows("failDialogue") && Game.Shows("button mission select"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);

        // The retry reloads level 6 with its 3 lions and no blood drawn; 3 frames leave the timer
        // near 59.9 s.
        Game.Then("click 800 430", "wait 0.1");
        Assert.Equal(6, Application.loadedLevel);
        Assert.False(Game.Shows("failDialogue") || Game.Shows("bloodTexture"));
        Assert.Equal(1, Time.timeScale);
        Assert.InRange(timerClass.myTimer, 59.8f, 60);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
    }

    [Fact]
    public void KillingEveryPredatorClearsAndNextMissionLoadsTheNext()
    {
        Game.Play(7, "kill", "kill", "kill", "wait 2.1");
        Assert.True(Game.Shows("ClearDialogue") && Game.Shows("button next mission"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission7"));

        Game.Then("click 800 760");
        Assert.Equal(8, Application.loadedLevel);
    }

    [Fact]
    public void TheLastMissionsClearOffersNoNextMission()
    {
        // Level 8 is the last, so its clear dialogue offers only retry and mission select.
        Game.Play(8, "kill", "kill", "kill", "wait 2.1");
        Assert.True(Game.Shows("ClearDialogue") && Game.Shows("button retry") && Game.Shows("button mission select"));
        Assert.False(Game.Shows("button next mission"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission8"));
    }

    [Fact]
    public void PauseFreezesUntilContinueAndRetryPlaysTheSound()
    {
        Game.Play(7, "escape");
        Assert.True(Game.Shows("pauseDialogue") && Game.Shows("label MISSION SAVE DEER FROM WOLF"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);

        Assert.Contains("| gun on |", Game.Then("click 800 420"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);

        // The wait passes no time while paused; the retry from the pause dialogue prints the clip
        // named sound once and reloads, and no frame follows, so the timer reads exactly 60.
        string output = Game.Then("escape", "wait 1", "click 800 580");
        Assert.Equal(1, Game.Count(output, "sound: sound"));
        Assert.Equal(60, timerClass.myTimer);
        Assert.Equal(1, Time.timeScale);
    }
}
