/*
 * Covers the office: skill counters that level up by taps, hired employees with their caps and
 * prices, rewarded ads at seventy percent of a price, and the shop while the store does not pay.
 * The money checks build on one Argentina taxi at level 1 earning 25 per second.
 */
using Xunit;

public class StaffTests
{
    [Fact]
    public void SkillsLevelByTapsAndTheFirstPaysAMinuteOfRevenue()
    {
        var game = Game.Returning(1000).With("ArgentinaTaxiLvl", 1).With("s1now", 99).With("s2now", 500).With("s3now", 500).With("s3lvl", 15);
        var output = game.Play("tap Mapbut", "tap OfficeButton", "show", "tap s1prog", "tap s2prog", "show", "wait 1.2");
        var shows = output.Shows;
        Assert.Contains("ScrollSkills/s1txt: 99/100", shows[1]);
        Assert.Contains("ScrollSkills/s3lvl: MAX", shows[1]);
        Assert.Contains("TopText: skills", shows[1]);
        // Tapping s1prog takes s1 from 99 to 100, its first level, which pays a minute of revenue,
        // 25 × 60 = 1500, on top of the further 25 counted here.
        Assert.Equal(1000 + 25 * 60 + 25, output.Money[1]);
        Assert.Contains("ScrollSkills/s1lvl: 1", shows[2]);
        Assert.Equal("1", game.Saved("s1lvl"));
        // s2 and s3 start equal and tick together each second, so after the wait their difference
        // is the one tap on s2prog.
        Assert.Equal(1, int.Parse(game.Saved("s2now")) - int.Parse(game.Saved("s3now")));
    }

    [Fact]
    public void EmployeesAreHiredUpToTheirCapAndTheDirectorSpeedsTrips()
    {
        var game = Game.Returning(10000000).With("ArgentinaTaxiLvl", 1).With("skill4", 20);
        var output = game.Play("tap Mapbut", "tap OfficeButton", "tap Skills/Empbut", "wait 1", "show", "tap EmpBuy2", "tap EmpBuy4", "tap EmpBuy6", "show",
            "tap Emp/Skillsbut", "wait 1", "show", "tap buthome", "tap Argentina", "show");
        var shows = output.Shows;
        Assert.Contains("ScrollEmp/EmpLvl4: MAX", shows[1]);
        Assert.Contains("ScrollEmp/EmpPrice2: 300.0K", shows[1]);
        Assert.Contains("ScrollEmp/EmpBuy2 [buyactive]", shows[1]);
        Assert.Contains("ScrollEmp/EmpLvl2: 1", shows[2]);
        // One hire of employee 2 raises its price ninefold, from 300.0K to 2.7M.
        Assert.Contains("ScrollEmp/EmpPrice2: 2.7M", shows[2]);
        // Employee 4 is at its cap of 20, so only employees 2 and 6 are paid for.
        Assert.Equal(10000000 - 300000 - 500000, output.Money[1]);
        Assert.Equal("20", game.Saved("skill4"));
        Assert.Equal("1", game.Saved("skill6"));
        Assert.Contains("ScrollSkills/s1txt", shows[3]);
        Assert.DoesNotContain("ScrollEmp/", shows[3]);
        // Employee 6 sets skill6, which shortens trips, so the first card shows 00:03.
        Assert.Contains("Item1/Top/ProrgessFon/TimeLeft: 00:03", shows[4]);
    }

    [Fact]
    public void RewardedAdsGrantAnHourOfRevenueOrAnItemForSeventyPercent()
    {
        var game = Game.Returning(1000000).With("ArgentinaTaxiLvl", 1);
        var output = game.Play("tap AdBut", "show", "tap windowAd/AdOk", "tap AdBut", "show",
            "tap Mapbut", "tap Argentina", "tap Transport/ImageT/butbui", "wait 1", "tap BuildAd1", "show",
            "tap Builds/ImageB/butimpr", "wait 1", "tap BuildAd1", "tap Improve/ImageI/buttrans", "wait 1", "tap Item1/Bot/Upgrade", "wait 1", "tap BuildAd1", "show",
            "tap buthome", "tap OfficeButton", "tap Skills/Empbut", "wait 1", "tap EmpAd2", "show");
        var shows = output.Shows;
        Assert.Contains("windowAd/AdCount: 90.5k", shows[1]);
        // The second AdBut tap grants nothing. The ad prices are 70% of the prices in PanelTests:
        // 52500 of 75000 for a building, 105000 and 70000 of 150000 and 100000 for an improvement
        // and a line upgrade, and 210000 of 300000 for employee 2.
        Assert.Equal(new double[] { 1090500, 1090500, 1090500 - 52500, 1090500 - 52500 - 105000 - 70000, 1090500 - 52500 - 105000 - 70000 - 210000 }, output.Money);
        Assert.DoesNotContain("windowAd/", shows[2]);
        Assert.Contains("Builds/Scroll View/Viewport/ContentNA/Build1/BuildLvl1: 1", shows[3]);
        Assert.Contains("Plus/Scroll View/Viewport/ContentNA/Build1/BuildLvl1: 1", shows[4]);
        Assert.Contains("ScrollEmp/EmpLvl2: 1", shows[5]);
        Assert.Equal("1", game.Saved("ArgentinaBuild1"));
        Assert.Equal("1", game.Saved("ArgentinaUp1"));
        Assert.Equal("1", game.Saved("Argentinap11"));
        Assert.Equal("1", game.Saved("skill2"));
        Assert.NotNull(game.Saved("adyear"));
    }

    [Fact]
    public void TheShopOpensFromTheMainScreenAndTheUnpaidStoreGrantsNothing()
    {
        var output = Game.Returning(11000).Play("tap Buybut", "show", "tap ImageBuy/EmpBuy1", "tap ImageBuy/EmpBuy3", "show", "tap Buybut", "show",
            "tap Mapbut", "tap Argentina", "tap Item1/Bot/Buy", "tap buthome", "tap buthome", "tap Buybut", "show");
        var shows = output.Shows;
        // \\n stands for a backslash and an n in the text, not a line break; with no vehicle, pack
        // 1 yields only 1.000$.
        Assert.Contains("ImageBuy/EmpBoost1: You'll get: \\n1.000$", shows[1]);
        Assert.Contains("ImageBuy/EmpPriceBuy3: 1.99$", shows[1]);
        Assert.True(output.Has("Purchase of money_case failed: the store answered unpaid"));
        Assert.Equal(new double[] { 11000, 11000, 11000 }, output.Money[..3]);
        Assert.Contains("ImageBuy/EmpPriceBuy3: 1.99$", shows[2]);
        Assert.DoesNotContain("ImageBuy/", shows[3]);
        // After one taxi is bought, pack 1 yields 25 × 70000 × 1.025 + 1000, the figure
        // PaidStoreTests adds.
        Assert.Contains("ImageBuy/EmpBoost1: You'll get: \\n1.794.750$", shows[4]);
    }
}
