/*
 * Plays the kill-deer levels through Game and checks the drawn dialogues, time scale, volume,
 * timer, prefs and Heyzap ad lines for fail, clear and pause.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests
{
    /// <summary>
    /// The start of the line the Heyzap stub prints when a fetched interstitial is shown.
    /// </summary>
    const string Ad = "Heyzap interstitial shown";

    [Fact]
    public void TimeOutWithDeerLeftFailsOnceUntilRetryResets()
    {
        // 60.1 s passes the 60 s limit; the extra second and the escape check that the fail shows
        // only once and blocks the pause.
        string output = Game.Play(1, "wait 60.1", "wait 1", "escape");
        Assert.True(Game.Shows("failDialogue") && Game.Shows("top_bar") && Game.Shows("botombar"));
        Assert.True(Game.Shows("button retry") && Game.Shows("button mission select"));
        Assert.False(Game.Shows("pauseDialogue"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, Game.Count(output, Ad));

        // Clicking 800,430 retries: the reload restarts the timer, then 3 frames leave 59.9 s, and
        // level 1's 2 deer are back.
        Game.Then("click 800 430", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Game.Shows("failDialogue"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.InRange(timerClass.myTimer, 59.8f, 60);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);

        Game.Then("wait 60.1", "click 800 610");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void AttackShowsBloodThenFailsAndTheLionFails()
    {
        // The attack frame plus 12 frames is about 0.43 s, too early for blood; 19 frames, about
        // 0.63 s, show it; by about 1.63 s the fail dialogue shows.
        Game.Play(1, "attack", "wait 0.4");
        Assert.False(Game.Shows("bloodTexture"));
        Game.Then("wait 0.2");
        Assert.True(Game.Shows("bloodTexture"));
        Assert.False(Game.Shows("failDialogue"));
        Game.Then("wait 1");
        Assert.True(Game.Shows("failDialogue"));

        Game.Play(1, "lion");
        Assert.True(Game.Shows("failDialogue"));
    }

    [Fact]
    public void NoFailWhileDeerRemainAndTimeIsLeft()
    {
        // 1786 frames, about 59.53 s, stay under the 60 s limit with one deer left.
        Game.Play(1, "kill", "wait 59.5");
        Assert.False(Game.Shows("failDialogue"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void KillingEveryDeerClearsAndNextMissionLoadsTheNext()
    {
        // 54 frames after the sixth kill the clear dialogue is still absent; it shows within 10
        // more, and escape then opens no pause.
        string output = Game.Play(3, "kill", "kill", "kill", "kill", "kill", "kill", "wait 1.8");
        Assert.False(Game.Shows("ClearDialogue"));
        output += Game.Then("wait 0.3", "escape");
        Assert.True(Game.Shows("ClearDialogue") && Game.Shows("button next mission"));
        Assert.False(Game.Shows("pauseDialogue"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission3"));
        Assert.Equal(1, Game.Count(output, Ad));

        Game.Then("click 800 760");
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(8, GameObject.FindGameObjectsWithTag("Enemy").Length);
    }

    [Fact]
    public void NoClearOnceTheTimeHasRunOut()
    {
        Game.Play(1, "wait 60.1", "kill", "kill", "wait 3");
        Assert.False(Game.Shows("ClearDialogue"));
        Assert.True(Game.Shows("failDialogue"));
    }

    [Fact]
    public void PauseFreezesUntilContinueAndEachPauseShowsAnAd()
    {
        string output = Game.Play(2, "escape", "wait 1");
        Assert.True(Game.Shows("pauseDialogue") && Game.Shows("label MISSION KILL 4 DEER"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, Game.Count(output, Ad));

        // The timer is frozen while paused, so the 30 frames after continue take about one second
        // off it.
        float timeLeft = timerClass.myTimer;
        output = Game.Then("click 800 420", "wait 1");
        Assert.Contains("| gun on |", output);
        Assert.False(Game.Shows("pauseDialogue"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.InRange(timerClass.myTimer, timeLeft - 1.1f, timeLeft - 0.9f);

        // Clicking 50,150 pauses again and shows a second interstitial.
        output = Game.Then("click 50 150");
        Assert.True(Game.Shows("pauseDialogue"));
        Assert.Equal(1, Game.Count(output, Ad));
        Game.Then("click 800 740");
        Assert.Equal(0, Application.loadedLevel);
    }
}
