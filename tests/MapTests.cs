/*
 * Exercises the map screen end to end: each test writes a save, launches the game as its own
 * process with typed taps, key presses, waits and shows, then checks the printed show lines and
 * the save file left behind. Shows[i] is what the i-th show printed, Shown gives the last line
 * printed for a path anywhere in the output, and Lists checks only the final show, so the scope of
 * each assertion depends on which of the three it uses.
 */
using Xunit;

public class MapTests
{
    [Fact]
    public void MapButtonOpensSouthAmericaAndMovesTheFirstRunTutorialOn()
    {
        var game = new Game(new { cv = "New" });
        var output = game.Play("tap Mapbut", "show");
        Assert.Equal("South America", output.Shown("TopText"));
        Assert.True(output.Lists("MapBottom/but2 [SA3]"));
        Assert.NotNull(output.Shown("HelpMap/HelptxtMap"));
        // Shown searches the whole output, so null means the first-run help text was never printed
        // at all, not merely absent from the last show.
        Assert.Null(output.Shown("Help/Helptxt"));
        Assert.Null(output.Shown("Fon/txt1"));
        Assert.Equal("1", game.Saved("help"));
    }

    [Fact]
    public void ContinentsOpenAtTheirEmployeeGate()
    {
        // 7999 is one below the 8000 gate, so but5 opens the need window instead of North America;
        // the run below, with 8000, passes the gate.
        var few = Game.Returning(100).With("ArgentinaTaxiLvl", 7999).Play("tap Mapbut", "tap but5", "show", "tap windowNeed/YesNeed", "show");
        Assert.Equal("8.000  employees", few.Shown("NeedCount"));
        // Shows[^1] is the text after the final show, so this checks that YesNeed closed the need
        // window.
        Assert.DoesNotContain("windowNeed/", few.Shows[^1]);

        var many = Game.Returning(5000000).With("ArgentinaTaxiLvl", 8000).Play("tap Mapbut", "tap but5", "show", "tap USA", "tap window/Yes", "show", "tap but2", "show");
        var shows = many.Shows;
        Assert.Contains("TopText: North America", shows[1]);
        Assert.Contains("ContentNA/NA/USA [USA]", shows[1]);
        Assert.Contains("ContentNA/NA/Alaska [Alaska]", shows[1]);
        Assert.Contains("MapBottom/but5 [NA3]", shows[1]);
        Assert.Contains("ContentNA/NA/USA [USA1]", shows[2]);
        Assert.Contains("ContentNA/NA/Alaska [Alaska1]", shows[2]);
        // Lists and Shown read the final show, which comes after but2 has returned to South
        // America.
        Assert.True(many.Lists("MapBottom/but5 [NA2]"));
        Assert.Equal("South America", many.Shown("TopText"));
    }

    [Fact]
    public void ZoomStaysBetweenHalfAndWhole()
    {
        // Three masminus taps bring the scale to 0.7, so each tap takes 0.1 off a whole scale of
        // 1.0; four more would reach 0.3 but stop at 0.5, and two masplus taps bring it back to
        // 0.7.
        var output = Game.Returning(100).Play("tap Mapbut", "tap masminus", "tap masminus", "tap masminus", "show",
            "tap masminus", "tap masminus", "tap masminus", "tap masminus", "show", "tap masplus", "tap masplus", "show");
        var shows = output.Shows;
        Assert.Contains("ContentNA (scale 0.7)", shows[1]);
        Assert.Contains("ContentNA (scale 0.5)", shows[2]);
        Assert.Contains("ContentNA (scale 0.7)", shows[3]);
    }

    [Fact]
    public void BuyingACountryTakesItsPriceOnlyWithTheMoney()
    {
        var rich = Game.Returning(5000000);
        var output = rich.Play("tap Mapbut", "tap Brazil", "show", "tap window/Yes", "show");
        Assert.Contains("window/PriceCountry: 4.0M", output.Text);
        Assert.Contains("window/NameCountry: Brazil", output.Text);
        Assert.True(output.Lists("ContentNA/SA/Brazil [Brazil1]"));
        Assert.True(output.Has("FB.LogAppEvent: 2 Country open"));
        // Money[1] is the money line of the second show, after the purchase: 5,000,000 less the
        // 4.0M price leaves 1,000,000.
        Assert.Equal(1000000, output.Money[1]);
        Assert.Equal("2", rich.Saved("BrazilOpen"));
        Assert.Equal("2", rich.Saved("Number"));

        var poor = Game.Returning(100);
        var refused = poor.Play("tap Mapbut", "tap Brazil", "tap window/Yes", "show", "tap window/No", "show");
        // With 100 the Yes tap buys nothing, so Number stays 1 and the window stays open until No
        // closes it.
        Assert.Equal("1", poor.Saved("Number"));
        Assert.Contains("window/NameCountry: Brazil", refused.Shows[1]);
        Assert.DoesNotContain("window/", refused.Shows[2]);
    }

    [Fact]
    public void OpeningAnOwnedCountryShowsItsTransportAndTheTutorialStep()
    {
        // Help step 2 is saved beforehand, and opening the owned country moves it to 3.
        var game = Game.Returning(100).With("help", 2);
        var output = game.Play("tap Mapbut", "tap Argentina", "show");
        Assert.Equal("Argentina", output.Shown("TopText"));
        Assert.Equal("tram", output.Shown("Item1/Top/NameFon/Name"));
        Assert.Equal("Now it's time to buy your first transport", output.Shown("HelpTr/HelptxtTr"));
        Assert.Equal("3", game.Saved("help"));
    }

    [Fact]
    public void BackClosesUpgradesThenPanelsThenGoesToStatisticsAndEscapeGoesBack()
    {
        // The waits let the real-time player loop run the delayed Invoke calls and coroutines
        // before the following show.
        var output = Game.Returning(100).With("ArgentinaTaxiLvl", 1).Play("tap Mapbut", "tap Argentina", "tap Item1/Bot/Upgrade", "wait 1", "show",
            "tap buthome", "show", "tap buthome", "show", "tap buthome", "show",
            "tap Mapbut", "tap Argentina", "key Escape", "wait 0.6", "show", "tap Mapbut", "key Escape", "wait 0.2", "show");
        var shows = output.Shows;
        Assert.Contains("Plus/Scroll View/Viewport/ContentNA/Build1/BuildLvl1: 0", shows[1]);
        Assert.DoesNotContain("Plus (x", shows[1]);
        Assert.DoesNotContain("Plus/", shows[2]);
        Assert.Contains("TopText: Argentina", shows[2]);
        Assert.Contains("TopText: South America", shows[3]);
        Assert.DoesNotContain("Transport/", shows[3]);
        Assert.Contains("TopText: Statistics", shows[4]);
        Assert.Contains("Fon/txt7: Countries:  1", shows[4]);
        Assert.Contains("TopText: Statistics", shows[5]);
        Assert.DoesNotContain("MapBottom/", shows[5]);
        Assert.Contains("Fon/txt9: Salary/h:  5.0K", shows[6]);
    }

    [Fact]
    public void EscapeClosesOnePanelAPress()
    {
        // Each Escape is followed by a wait before its show, and each show checks that only the
        // top panel closed while the one beneath it stays.
        var output = Game.Returning(100).With("ArgentinaTaxiLvl", 1).Play("tap Mapbut", "tap Argentina", "tap Item1/Bot/Upgrade", "wait 1", "key Escape", "wait 0.6", "show",
            "tap Item1/Bot/Manager", "key Escape", "wait 0.6", "show", "key Escape", "wait 0.6", "show", "tap Mapbut", "tap OfficeButton", "key Escape", "wait 0.6", "show");
        var shows = output.Shows;
        Assert.DoesNotContain("Plus/", shows[1]);
        Assert.Contains("TopText: Argentina", shows[1]);
        Assert.DoesNotContain("ManagerBuyWindow/", shows[2]);
        Assert.Contains("Transport/Revtxt: Revenue/s:  25.0$", shows[2]);
        Assert.Contains("TopText: Statistics", shows[3]);
        Assert.DoesNotContain("Skills/", shows[4]);
        Assert.Contains("MapBottom/buthome [Home]", shows[4]);
    }
}
