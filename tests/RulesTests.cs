/*
 * Calls the game's rules directly in the test process: number and time formatting, the shifted
 * save store, a Java method wrapper, an ad tap, and how lines run trips, pay and get faster.
 * FreshSave runs once when the module loads, before any test, so PlayerPrefs here starts on a new
 * temporary file. Tests that change World statics set them back at once.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, called in this process: World's statics are this process's own, so
/// only this class plays with them here; the save is a fresh file.
/// </summary>
public class RulesTests
{
    [ModuleInitializer]
    internal static void FreshSave()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Directory.CreateTempSubdirectory("tycoon").FullName, "prefs.json"));
        // This call is made only for its effect: PlayerPrefs is first used after the path is set.
        PlayerPrefs.HasKey("");
    }

    [Fact]
    public void FormattingHelpersScaleAndSuffixAmounts()
    {
        Assert.Equal("2.5M", ConvertHelper.GetStringMoney(2500000));
        Assert.Equal("999.0$", ConvertHelper.GetStringMoney(999));
        // Below an hour the time reads mm:ss; 3600 adds hours, and 90061, which is one day, hour,
        // minute and second, adds days.
        Assert.Equal("59:59", ConvertHelper.GetStringTime(3599));
        Assert.Equal("01:00:00", ConvertHelper.GetStringTime(3600));
        Assert.Equal("01:01:01:01", ConvertHelper.GetStringTime(90061));
        var country = new Country();
        // price drops the lower digits: 123456 becomes 123400 and 7654321 becomes 7600000.
        Assert.Equal(123400, country.price(123456));
        Assert.Equal(7600000, country.price(7654321));
        // The L and .0 suffixes choose the long or double overload, and these format differently:
        // 5000L gives 5K, while 2500.0 gives 2.5K.
        Assert.Equal("5K", country.pricetxt(5000L));
        Assert.Equal("1.5B", country.pricetxt(1500000000L));
        Assert.Equal("999$", country.pricetxt(999L));
        Assert.Equal("2.5K", country.pricetxt(2500.0));
        var first = new First();
        Assert.Equal("1.5K", first.pricetxt(1500L));
        Assert.Equal("25.6k", first.pricetxt(25600.0));
        Assert.Equal("999.0$", first.pricetxt(999.0));
        Assert.Equal("1.234.567$", World.getMoney(1234567));
        Assert.Equal("0$", World.getMoney(0.5));
        Assert.Equal("2.0Q", World.getMoney(2E+18));
        Assert.Equal("2.5s", World.pricetxt(2.5E+21));
    }

    [Fact]
    public void ShiftedSaveValuesReadBack()
    {
        var date = new DateTime(2000, 1, 2, 3, 4, 5);
        PP.SetInt("count", -123456);
        PP.SetFloat("rate", 1.25f);
        PP.SetDouble("money", 1.5E+20);
        PP.SetDate("when", date);
        Assert.Equal(-123456, PP.GetInt("count"));
        Assert.Equal(1.25f, PP.GetFloat("rate"));
        Assert.Equal(1.5E+20, PP.GetDouble("money"));
        Assert.Equal(date, PP.GetDate("when"));
        Assert.True(PP.HasKey("count"));
        // PP keeps its values away from the plain key, so PlayerPrefs itself has no count.
        Assert.False(PlayerPrefs.HasKey("count"));
        Assert.False(PP.HasKey("missing"));
        Assert.Equal(0, PP.GetInt("missing"));
        Assert.Equal(DateTime.MinValue, PP.GetDate("missing"));
    }

    [Fact]
    public void GamesApiMethodWrapsANewJavaObjectForItsClient()
    {
        var client = new GoogleApiClient();
        var method = new Games_BaseGamesApiMethodImpl<Result>(client);
        Assert.Equal("com/google/android/gms/games/Games$BaseGamesApiMethodImpl", method.ClassName);
        // The client is the one constructor argument recorded for the Java object; the IntPtr
        // constructor wraps that pointer as it is.
        Assert.Same(client, Assert.Single(method.Arguments));
        Assert.Equal(new IntPtr(42), new Games_BaseGamesApiMethodImpl<Result>(new IntPtr(42)).RawObject);
    }

    [Fact]
    public void AnAdThatIsNotReadyGrantsNothing()
    {
        var windowAd = new GameObject("windowAd");
        windowAd.SetActive(false);
        var adButton = new GameObject("AdBut").AddComponent<FirstBot>();
        adButton.windowAd = windowAd;
        var money = World.money;
        // Sends the click message to the button; with the ad window inactive, no money, no window
        // and no adyear key follow.
        Engine.Send(adButton.gameObject, "OnMouseUpAsButton");
        Assert.Equal(money, World.money);
        Assert.False(windowAd.activeSelf);
        Assert.False(PlayerPrefs.HasKey("adyear"));
    }

    [Fact]
    public void AControlledLinePaysEveryEndedTripAndGoesOnWhileAnOtherStopsAfterOne()
    {
        PP.SetDate("PastlandTaxiBegin", DateTime.Now.AddSeconds(-9));
        PlayerPrefs.SetInt("PastlandTaxiLvl", 2);
        PlayerPrefs.SetInt("PastlandTaxiManager", 1);
        PP.SetDate("PastlandProkatBegin", DateTime.Now.AddSeconds(-9));
        PlayerPrefs.SetInt("PastlandProkatLvl", 1);
        var country = new Country("Pastland") { Open = 1 };
        var money = World.money;

        country.Taxi.Check();
        // Both lines began 9 s ago, and only the taxi has a controller. Its 4 s trips ended at 4
        // and 8 s, each paying 200 at level 2. The controller starts each next trip, so the third
        // is 1 s in: a quarter done, with 3 s left.
        Assert.Equal(money + 2 * 200, World.money, 3);
        Assert.True(country.Taxi.IsActive);
        Assert.InRange(country.Taxi.GetProgress(), 0.24f, 0.51f);
        Assert.InRange(country.Taxi.GetTimeLeft(), 2, 3);

        // The prokat's 8 s trip ended once and paid 500; with no controller the line stops and its
        // progress resets to 0.
        country.Prokat.Check();
        Assert.Equal(money + 2 * 200 + 500, World.money, 3);
        Assert.False(country.Prokat.IsActive);
        Assert.Equal(0f, country.Prokat.GetProgress());
        var restarted = new Country("Pastland");
        Assert.False(restarted.Prokat.IsActive);
        Assert.True(restarted.Taxi.IsActive);

        country.Troll.HandBegin();
        Assert.False(country.Troll.IsActive);
    }

    [Fact]
    public void SpeedBoostsShortenTripsAndNewRevenueIsPerTripSecond()
    {
        var country = new Country("Speedland") { Up3 = 10 };
        country.pluses[1] = 3;
        country.pluses[4] = 2;
        PlayerPrefs.SetInt("SpeedlandTaxiLvl", 0);
        World.skill6 = 5;
        World.buysal = 1;
        country.ChangeDuration();
        // Reset at once, because World statics are shared with the other tests in this class.
        World.skill6 = 0;
        World.buysal = 0;
        // Each trip is its base time divided by 1 plus each speed term: 4 s for the taxi and 8 s
        // for the prokat, which lacks the 0.07 term.
        Assert.Equal(4 / (1 + 0.1 + 0.1 + 0.07 + 1), country.Taxi.Duration, 4);
        Assert.Equal(8 / (1 + 0.1 + 0.1 + 1), country.Prokat.Duration, 4);

        country.Open = 1;
        country.Taxi.Lvl = 3;
        Load.TrVersion = TransportVersion.New;
        // Under the New version IPS is income per second of trip; under Old it is the income of
        // one trip.
        Assert.Equal(country.Taxi.GetIncome() / country.Taxi.Duration, country.Taxi.IPS());
        Assert.Equal(3, country.Taxi.GetEmployees());
        Load.TrVersion = TransportVersion.Old;
        Assert.Equal(country.Taxi.GetIncome(), country.Taxi.IPS());
    }
}
