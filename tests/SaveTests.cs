/*
 * Buys a country, a line, one of its upgrades and a building, then starts a new run on the same
 * save and checks that the money and each purchase are still shown.
 */
using Xunit;

public class SaveTests
{
    [Fact]
    public void WhatIsBoughtSurvivesARestart()
    {
        var game = Game.Returning(5000000);
        var played = game.Play("tap Mapbut", "tap Brazil", "tap window/Yes", "tap Brazil", "tap Item1/Bot/Buy", "tap Item1/Bot/Upgrade", "wait 1",
            "tap BuildBuy1", "tap buthome", "tap Transport/ImageT/butbui", "wait 1", "tap BuildBuy1", "wait 1.2", "show");
        var money = played.Money[0];

        var output = game.Play("show", "tap Mapbut", "tap Brazil", "show", "tap Item1/Bot/Upgrade", "wait 1", "show", "tap buthome", "tap Transport/ImageT/butbui", "wait 1", "show");
        var shows = output.Shows;
        // The money read at the end of the first run must equal the money at the first show of the
        // next.
        Assert.Equal(money, output.Money[0]);
        Assert.Contains("Fon/txt7: Countries:  2", shows[1]);
        Assert.Contains("Fon/txt1: 1", shows[1]);
        Assert.Contains("ContentNA/SA/Brazil [Brazil1]", shows[2]);
        Assert.Contains("Item1/Bot/Lvl: number:1", shows[2]);
        Assert.Contains("Plus/Scroll View/Viewport/ContentNA/Build1/BuildLvl1: 1", shows[3]);
        Assert.Contains("Builds/Scroll View/Viewport/ContentNA/Build1/BuildLvl1: 1", shows[4]);

        // The money survives a change of the device's locale, both ways.
        var moved = Game.Returning(1234.5);
        // ru_RU writes decimals with a comma and en_US with a point; the .5 shows the fraction is
        // kept.
        moved.Locale = "ru_RU.UTF-8";
        Assert.Equal(1234.5, moved.Play("wait 1.2", "show").Money[0]);
        moved.Locale = "en_US.UTF-8";
        Assert.Equal(1234.5, moved.Play("show").Money[0]);
    }
}
