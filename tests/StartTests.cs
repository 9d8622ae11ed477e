/*
 * Checks launch: the remote layout value fixed in the save, first-run money and tutorial, a save's
 * statistics, the per-second tick of skills, revenue and boosts, pay for time away, and the
 * startup log lines. Several tests use the Old layout, where the ranges count 10 per second for
 * the level-10 taxi.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class StartTests
{
    [Fact]
    public void LaunchReadsTheRemoteLayoutOnceAndKeepsIt()
    {
        var game = new Game { RemoteConfig = "Old" };
        var old = game.Play("tap Mapbut", "tap Argentina", "tap window/Yes", "tap Argentina", "show");
        Assert.Equal("Old", game.Saved("cv"));
        Assert.Equal("0", old.Shown("tr1/lvl1"));

        game.RemoteConfig = "New";
        game.Play("quit");
        // The first launch stored cv, and a later remote value does not replace it.
        Assert.Equal("Old", game.Saved("cv"));

        var saved = new Game(new { money = "10" });
        saved.Play("quit");
        // A save without cv gets one on its launch.
        Assert.Equal("New", saved.Saved("cv"));
    }

    [Fact]
    public void FirstRunGivesStartMoneyAndTheTutorialThenStatisticsCountTheSave()
    {
        var first = new Game(new { cv = "New" }).Play("wait 1", "show");
        Assert.Equal("20.000$", first.Shown("MoneyText"));
        Assert.StartsWith(" <color=black>F", first.Shown("Help/Helptxt"));

        var back = Game.Returning(5000).With("ArgentinaTaxiLvl", 3).With("ArgentinaProkatLvl", 2).Play("show");
        Assert.Equal("3", back.Shown("txt1"));
        Assert.Equal("2", back.Shown("txt2"));
        Assert.Equal("Countries:  1", back.Shown("txt7"));
        Assert.Equal("Employees:  7", back.Shown("txt10"));
        Assert.Null(back.Shown("Help/Helptxt"));
    }

    [Fact]
    public void EverySecondSkillsGrowOldRevenueIsPaidAndBoostsEnd()
    {
        var end = DateTime.Now.AddSeconds(1);
        var game = Game.Returning(1000, "Old").With("ArgentinaTaxiLvl", 10).With("s2now", 39998)
            .With("buyrev", 1).With("revyear", end.Year).With("revmonth", end.Month).With("revday", end.Day)
            .With("revhour", end.Hour).With("revminute", end.Minute).With("revsecond", end.Second);
        // The revenue boost ends 1 s into the 4 s wait, while s2 and s3 tick each second.
        game.Play("wait 4");
        Assert.Equal("1", game.Saved("s2lvl"));
        Assert.InRange(int.Parse(game.Saved("s3now")), 3, 5);
        Assert.Equal("0", game.Saved("buyrev"));
        // The lower bound is 3 s at 10 per second; the upper bound allows 5 s at twice that rate.
        Assert.InRange(game.Money, 1000 + 3 * 10, 1000 + 5 * 20);
        Assert.NotNull(game.Saved("firstyear"));
    }

    [Fact]
    public void ComingBackAddsTimeAwayUpTo72Hours()
    {
        var game = Away(TimeSpan.FromHours(2));
        var output = game.Play("show", "pause 4", "wait 1.5", "show");
        Assert.InRange(int.Parse(game.Saved("s2now")), 7200, 7220);
        var money = output.Money;
        // 7200 s away at 10 per second, less 2 × 10000 for the two hours; the 30 covers the
        // seconds of the run.
        Assert.InRange(money[0], 1000 + 7200 * 10 - 2 * 10000, 1000 + 7200 * 10 - 2 * 10000 + 30);
        // The 4 s pause counts as time away, so with the 1.5 s wait, 4 to 8 seconds of revenue
        // land between the shows.
        Assert.InRange(money[1] - money[0], 4 * 10, 8 * 10);
        Assert.Contains("FB.ActivateApp", output.Text.Substring(output.Text.IndexOf("> pause")));

        var long_ = Away(TimeSpan.FromHours(100));
        long_.Play("quit");
        // 100 hours is past the 72-hour cap; s2 reaches level 4.
        Assert.Equal("4", long_.Saved("s2lvl"));
    }

    static Game Away(TimeSpan time)
    {
        // Saves the moment that lies time in the past as the last-seen date, field by field.
        var seen = DateTime.Now - time;
        return Game.Returning(1000, "Old").With("ArgentinaTaxiLvl", 10).With("firstyear", seen.Year).With("firstmonth", seen.Month)
            .With("firstday", seen.Day).With("firsthour", seen.Hour).With("firstminute", seen.Minute).With("firstsecond", seen.Second);
    }

    [Fact]
    public void AnalyticsAndSignInStartThroughTheirStandIns()
    {
        var output = Game.Returning(100).Play("quit");
        // The message names the missing line if the check fails.
        foreach (var line in new[] { "FB.Init", "FB.ActivateApp", "False", "AppsFlyer.init: YOUR_APPSFLYER_DEV_KEY, AppsFlyerTrackerCallbacks" })
            Assert.True(output.Has(line), line);
    }
}
