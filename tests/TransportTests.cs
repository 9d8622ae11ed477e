/*
 * Plays Argentina's cards: buying a tram, starting its trip, the payout at the trip's end, and
 * hiring a controller who keeps trips going. Also checks refused buys, the tutorial's free tram,
 * the Old layout's buttons, and trips that run for open countries while unseen or while the game
 * is closed.
 */
using System.Threading;
using Xunit;

public class TransportTests
{
    [Fact]
    public void CardsBuyTramsSendTripsThatPayAndHireAController()
    {
        var game = Game.Returning(100000);
        var output = game.Play("tap Mapbut", "tap Argentina", "tap Item1/Bot/Buy", "tap Item1/Center", "show", "wait 4.5", "show",
            "tap Item1/Bot/Manager", "show", "tap ManagerBuyWindow/Yes", "wait 4.5", "show");
        var shows = output.Shows;
        Assert.Contains("Item1/Bot/Lvl: number:1", shows[1]);
        Assert.Contains("Item1/Top/ProrgessFon/TimeLeft: 00:04", shows[1]);
        Assert.Contains("Transport/Revtxt: Revenue/s:  25.0$", shows[1]);
        Assert.Contains("Transport/Saltxt: Salary/h:  5.0K", shows[1]);
        // The first tram costs 10000, taking 100000 to 90000; its 4 s trip pays 100, which matches
        // the 25 per second shown.
        Assert.Equal(new double[] { 90000, 90100 }, output.Money[..2]);
        Assert.Contains("ManagerBuyWindow/Price: 50.0k", shows[3]);
        // 90100 less the 50000 controller, plus 100 from one more trip.
        Assert.Equal(40200, output.Money[3]);
        Assert.True(output.Lists("Item1/Bot/Manager (not interactable)"));
        Assert.Equal("1", game.Saved("ArgentinaTaxiManager"));

        // Upgrade 1 (100000) leaves 5000, and the card's Buy button is still on until its next refresh.
        var poor = Game.Returning(105000).With("ArgentinaTaxiLvl", 1).Play("tap Mapbut", "tap Argentina", "tap Item1/Bot/Upgrade", "tap Build1/BuildBuy1",
            "tap buthome", "tap Item1/Bot/Buy", "tap Item1/Bot/Manager", "wait 1", "show", "tap ManagerBuyWindow/No", "show");
        var refused = poor.Shows;
        Assert.Contains("Item1/Bot/Buy (not interactable)", refused[1]);
        // Yes is disabled because 50000 exceeds what is left.
        Assert.Contains("ManagerBuyWindow/Yes (not interactable)", refused[1]);
        Assert.Contains("Item1/Bot/Lvl: number:1", refused[1]);
        Assert.DoesNotContain("ManagerBuyWindow/", refused[2]);
        // The disabled Buy and Yes taps took nothing, and No closed the window.
        Assert.Equal(5000, poor.Money[1]);
    }

    [Fact]
    public void NewTutorialGivesTheFirstTramAndControllerAndCloses()
    {
        var game = new Game(new { cv = "New" });
        var output = game.Play("tap Mapbut", "tap Argentina", "tap window/Yes", "tap Argentina", "tap HelpTr/buy", "show",
            "tap HelpTr/center", "wait 6.5", "show", "tap HelpTr/manager", "wait 0.5", "show");
        var shows = output.Shows;
        Assert.Contains("Item1/Bot/Lvl: number:1", shows[1]);
        Assert.Contains("HelpTr/HelptxtTr: Click on it to hit the road", shows[1]);
        Assert.Contains("HelpTr/HelptxtTr: Now hire a controller. He will send the transport himself", shows[2]);
        // The tutorial's tram cost nothing: 20000 start money plus one 100 trip.
        Assert.Equal(20100, output.Money[1]);
        Assert.DoesNotContain("HelpTr/", shows[3]);
        Assert.Contains("Item1/Bot/Manager (not interactable)", shows[3]);
        Assert.Equal("1", game.Saved("ArgentinaTaxiManager"));
    }

    [Fact]
    public void OldLayoutBuysByTheButtonsAndOpensUpgradesOfOwnedLines()
    {
        var game = Game.Returning(100000, "Old").With("help", 2);
        var output = game.Play("tap Mapbut", "tap Argentina", "wait 2", "show", "tap transbuy1", "show", "tap plus1", "wait 1", "show");
        var shows = output.Shows;
        Assert.Contains("HelpTr/HelptxtTr: <color=black>Now it's time to buy your first tram.</color>", shows[1]);
        Assert.Contains("tr1/price1: price:  2.0k", shows[1]);
        Assert.Contains("tr2/revenue2: Required:\\nplatform", shows[1]);
        Assert.DoesNotContain("tr1/plus1", shows[1]);
        // Buying tr1 also moves the tutorial on, saved as help 3.
        Assert.Contains("tr1/lvl1: 1", shows[2]);
        Assert.Contains("tr1/revenue1: revenue/s:  1.0$", shows[2]);
        // The Old layout's first tram costs 2000.
        Assert.Equal(98000, output.Money[1]);
        Assert.Equal("3", game.Saved("help"));
        Assert.Contains("Plus/Scroll View/Viewport/ContentNA/Build1/BuildPrice1: 100.0K", shows[3]);
        Assert.DoesNotContain("Plus (x", shows[3]);
    }

    [Fact]
    public void TripsOfEveryOpenCountryRunUnseenAndThoseEndedWhileClosedArePaidAtStart()
    {
        var game = Game.Returning(1000).With("Number", 2).With("BrazilOpen", 2)
            .With("ArgentinaTaxiLvl", 1).With("ArgentinaTaxiManager", 1).With("BrazilTaxiLvl", 1).With("BrazilTaxiManager", 1);
        var first = game.Play("tap Mapbut", "tap Brazil", "tap buthome", "tap buthome", "wait 9", "show");
        // Argentina's taxi pays 100 a trip and Brazil's 120. In 9 s each line ends two trips, and
        // both are paid though Brazil is not on screen.
        Assert.Equal(1000 + 2 * (100 + 120), first.Money[0]);
        var closed = game.Money;
        Thread.Sleep(8500);
        var next = game.Play("show");
        // closed is the money saved when the run ended. After 8.5 s closed, two or three trips of
        // each line are paid at start, with 1 of slack below.
        Assert.InRange(next.Money[0], closed + 2 * 220 - 1, closed + 3 * 220);
    }
}
