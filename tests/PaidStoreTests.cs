/*
 * Runs the game with the store set to pay, then checks what the shop's packs grant: money,
 * stacking timed boosts, extra vehicle levels and their effect on a line's card. Play starts each
 * run in a new FreshGame context and sets the payment flag inside that context's copy of Stubs. It
 * then feeds the commands to the host's Run as text lines and captures all it prints into an
 * Output.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

/// <summary>
/// The billing stand-in answers unpaid; only a test's own call makes it pay. The game runs here in
/// a load context of its own, so that call reaches the store the game's shop talks to.
/// </summary>
public class PaidStoreTests
{
    [Fact]
    public void WhenTheStorePaysPacksAddMoneyBoostsStartAndStackAndTheBigPackAddsVehicles()
    {
        var game = Game.Returning(1000).With("ArgentinaTaxiLvl", 1).With("ArgentinaBuild2", 1);
        var output = Play(game.Prefs, "tap Buybut", "tap ImageBuy/EmpBuy1", "tap ImageBuy/EmpBuy3", "tap ImageBuy/EmpBuy3", "tap ImageBuy/EmpBuy4",
            "tap ImageBuy/EmpBuy5", "tap ImageBuy/EmpBuy6", "wait 1.2", "show");
        // Only pack 1 adds money: 25 revenue per second times 70000 times 1.025 plus 1000, which
        // is 1794750, on top of the 1000 start.
        Assert.Equal(1000 + 25 * 70000 * 1.025 + 1000, output.Money[0], 2);
        // Pack 3 is bought twice and stacks to six days, so after the 1.2 s wait its timer reads
        // 05:23:59; pack 4, bought once, reads 02:23:59.
        Assert.StartsWith("05:23:59:", output.Shown("ImageBuy/EmpPriceBuy3"));
        Assert.StartsWith("02:23:59:", output.Shown("ImageBuy/EmpPriceBuy4"));
        Assert.Equal("6", game.Saved("ArgentinaTaxiLvl"));
        Assert.Equal("5", game.Saved("ArgentinaProkatLvl"));
        Assert.Null(game.Saved("ArgentinaTrollLvl"));

        var boosted = game.Play("tap Mapbut", "tap Argentina", "show");
        Assert.Equal("price:9.9k", boosted.Shown("Item1/Bot/Price"));
        Assert.Equal("revenue:1.2k", boosted.Shown("Item1/Bot/Revenue"));
        Assert.Equal("00:02", boosted.Shown("Item1/Top/ProrgessFon/TimeLeft"));
        Assert.Equal("Salary/h:  0.0$", boosted.Shown("Transport/Saltxt"));
    }

    static Output Play(string prefs, params string[] commands)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        var context = new FreshGame();
        // This is set before Run, on this context's own Stubs, which the shop's code loaded in the
        // same context sees.
        context.LoadFromAssemblyName(new AssemblyName("Stubs")).GetType("PurchaseManager")
            .GetField("Pays", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        var console = Console.Out;
        var written = new StringWriter();
        Console.SetOut(written);
        try
        {
            context.LoadFromAssemblyName(new AssemblyName("Host")).GetType("Host.Program").GetMethod("Run")
                .Invoke(null, new object[] { new StringReader(string.Join("\n", commands)) });
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.DoesNotContain("Exception:", written.ToString());
        return new Output(written.ToString());
    }

    class FreshGame : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name) =>
            name.Name is "Stubs" or "Assembly-CSharp" or "Host" ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
    }
}
