/*
 * Drives the Builds, Improve and Plus panels of a country's lines with tapped commands, then
 * checks levels, prices, buttons, saved keys and money after each show. Each buy multiplies the
 * row's price by five: 75.0K becomes 375.0K, 150000 becomes 750.0K and 100.0K becomes 500.0K. A
 * row at its cap shows MAX and an empty price.
 */
using System.Linq;
using Xunit;

public class PanelTests
{
    /// <summary>
    /// Shared path of a panel's rows; appending a row number gives the row, and each test puts the
    /// panel name in front.
    /// </summary>
    const string Row = "Scroll View/Viewport/ContentNA/Build";

    [Fact]
    public void BuildingsAreGatedByVehiclesAndGetFiveTimesDearer()
    {
        var game = Game.Returning(1000000).With("ArgentinaTaxiLvl", 5);
        var output = game.Play("tap Mapbut", "tap Argentina", "show", "tap Transport/ImageT/butbui", "wait 1", "show", "tap BuildBuy1", "tap BuildBuy3", "show",
            "tap BuildBuy2", "tap Builds/ImageB/buttrans", "wait 1", "show");
        // Shows[0] comes before the first show command, so after Skip(1) shows[k] pairs with
        // Money[k].
        var shows = output.Shows.Skip(1).ToArray();
        Assert.Contains("Item2/Lock/RequiredText: Required:platform", shows[0]);
        Assert.Contains("Builds/" + Row + "1/BuildPrice1: 75.0K", shows[1]);
        Assert.Contains("Builds/" + Row + "2/BuildBoost2: electric train revenue: + 5%", shows[1]);
        Assert.Contains("Builds/" + Row + "3/BuildBoost3: Required: 10 electric trains", shows[1]);
        Assert.Contains("Builds/" + Row + "1/BuildBuy1 [buyactive]", shows[1]);
        // Row 3 needs 10 electric trains, so its buy button is off, and the tap on BuildBuy3
        // charges nothing and leaves its saved level at 0.
        Assert.Contains("Builds/" + Row + "3/BuildBuy3 [buynoactive]", shows[1]);
        Assert.DoesNotContain("Transport/", shows[1]);
        Assert.Contains("Builds/" + Row + "1/BuildLvl1: 1", shows[2]);
        Assert.Contains("Builds/" + Row + "1/BuildPrice1: 375.0K", shows[2]);
        // 1000000 less the 75000 of building 1.
        Assert.Equal(925000, output.Money[2]);
        Assert.Equal("1", game.Saved("ArgentinaBuild1"));
        Assert.Equal("0", game.Saved("ArgentinaBuild3"));
        // Building 2, bought last, lifts the platform lock on the second line, so its card now
        // shows the name.
        Assert.Contains("Item2/Top/NameFon/Name: electric train", shows[3]);
    }

    [Fact]
    public void ImprovementsGetDearerStopAtTwentyAndSpeedTrips()
    {
        var game = Game.Returning(1000000).With("ArgentinaUp4", 20).With("ArgentinaTaxiLvl", 1);
        var output = game.Play("tap Mapbut", "tap Argentina", "show", "tap Transport/ImageT/butimpr", "wait 1",
            "tap BuildBuy1", "tap BuildBuy3", "tap BuildBuy4", "show", "tap Improve/ImageI/buttrans", "wait 1", "show");
        var shows = output.Shows;
        Assert.Contains("Item1/Top/ProrgessFon/TimeLeft: 00:04", shows[1]);
        Assert.Contains("Improve/" + Row + "1/BuildPrice1: 750.0K", shows[2]);
        Assert.Contains("Improve/" + Row + "3/BuildPrice3: 1.0M", shows[2]);
        Assert.Contains("Improve/" + Row + "4/BuildLvl4: MAX", shows[2]);
        Assert.Contains("Improve/" + Row + "4/BuildPrice4: \n", shows[2].Replace("\r", ""));
        // 1000000 less 150000 for improvement 1 and 200000 for improvement 3; improvement 4 is
        // already at 20, and the tap on it charges nothing.
        Assert.Equal(1000000 - 150000 - 200000, output.Money[1]);
        Assert.Equal("20", game.Saved("ArgentinaUp4"));
        Assert.Equal("1", game.Saved("ArgentinaUp3"));
        // The one level of improvement 3 shortens the trip, down from the 00:04 shown before.
        Assert.Contains("Item1/Top/ProrgessFon/TimeLeft: 00:03", shows[3]);
    }

    [Fact]
    public void ImprovementBoughtToItsCapShowsMaxAtOnce()
    {
        // The next level's ad price (200000 * 5^20 * 0.7) is past long's range.
        var game = Game.Returning(4e18).With("ArgentinaUp3", 19);
        var output = game.Play("tap Mapbut", "tap Argentina", "tap Transport/ImageT/butimpr", "wait 1", "tap BuildBuy3", "show");
        Assert.Contains("Improve/" + Row + "3/BuildLvl3: MAX", output.Shows[1]);
        Assert.Equal("20", game.Saved("ArgentinaUp3"));
    }

    [Fact]
    public void VehicleUpgradesOfTheSelectedLineSpeedItUp()
    {
        var game = Game.Returning(1000000).With("ArgentinaTaxiLvl", 1);
        var output = game.Play("tap Mapbut", "tap Argentina", "tap Item1/Bot/Upgrade", "wait 1", "show", "tap BuildBuy1", "show", "tap buthome", "show");
        var shows = output.Shows;
        Assert.Contains("Plus/" + Row + "1/BuildPrice1: 100.0K", shows[1]);
        Assert.Contains("Plus/" + Row + "1/BuildBuy1 [buyactive]", shows[1]);
        Assert.Contains("Plus/" + Row + "1/BuildLvl1: 1", shows[2]);
        Assert.Contains("Plus/" + Row + "1/BuildPrice1: 500.0K", shows[2]);
        Assert.Equal(900000, output.Money[1]);
        Assert.Equal("1", game.Saved("Argentinap11"));
        // Back on the card, the upgraded line's trip shows 00:03 instead of 00:04.
        Assert.Contains("Item1/Top/ProrgessFon/TimeLeft: 00:03", shows[3]);
    }

    [Fact]
    public void SwipesAndTabsMoveBetweenThePanels()
    {
        var output = Game.Returning(100).Play("tap Mapbut", "tap Argentina", "swipe Transport 200 0", "wait 1", "show",
            "tap Improve/ImageI/butbui", "wait 1", "show", "swipe Builds 200 0", "wait 1", "show");
        var shows = output.Shows;
        // Each show lists only the panel on screen: a swipe on Transport moves to Improve, the
        // Builds tab moves from Improve, and a swipe on Builds goes back to Transport.
        Assert.Contains("Improve/ImageI", shows[1]);
        Assert.DoesNotContain("Transport/", shows[1]);
        Assert.Contains("Builds/ImageB", shows[2]);
        Assert.DoesNotContain("Improve/", shows[2]);
        Assert.Contains("Transport/ImageT", shows[3]);
        Assert.DoesNotContain("Builds/", shows[3]);
    }
}
