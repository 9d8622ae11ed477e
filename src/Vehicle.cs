using System;
using UnityEngine;

/// <summary>
/// One transport line of a country: Lvl vehicles of one type. In the New layout a line earns by
/// trips: a trip takes Duration seconds and pays GetIncome when it ends; a line with a controller
/// (Manager) starts the next trip by itself. In the Old layout GetIncome is already per second.
/// </summary>
public abstract class Vehicle
{
    /// <summary>
    /// Indexed by Number. Load.Old replaces Prices and Incomes with the Old layout's tables.
    /// </summary>
    public static double[] Prices = { 10000, 60000, 300000, 1500000, 7500000, 40000000 };
    public static double[] Incomes = { 100, 500, 2200, 9000, 40000, 180000 };
    public static double[] CountK = { 1.12, 1.12, 1.12, 1.12, 1.12, 1.12 };
    public static double[] TripSeconds = { 4, 8, 15, 30, 60, 120 };
    public static int[] Staff = { 1, 2, 3, 4, 5, 6 };
    public static double[] ManagerPrices = { 50000, 300000, 1500000, 7500000, 37500000, 200000000 };

    public Country Country;
    public int Number;
    public int Lvl;
    public bool Manager;
    public bool IsActive;
    public double Duration;
    private DateTime begin;

    protected Vehicle(Country country, int number)
    {
        Country = country;
        Number = number;
        Duration = TripSeconds[Number];
        Lvl = PlayerPrefs.GetInt(Key + "Lvl");
        Manager = PlayerPrefs.GetInt(Key + "Manager") == 1;
        // A trip that was running when the game closed goes on from its saved start.
        begin = PP.GetDate(Key + "Begin");
        IsActive = begin != DateTime.MinValue;
    }

    /// <summary>
    /// The save key of this line, e.g. "USATaxi"; HelpTransport writes the controller under the
    /// same key plus "Manager".
    /// </summary>
    private string Key => Country.Name + GetType().Name;

    public abstract double GetPrice();
    public abstract double GetIncome();

    /// <summary>
    /// The accountant (World.skill2) adds 2% income a level.
    /// </summary>
    public double GetGlobalBoostIncome()
    {
        return World.skill2 / 50f;
    }

    public double IPS()
    {
        if (Load.TrVersion == TransportVersion.Old) return GetIncome();
        return GetIncome() / Duration;
    }

    public int GetEmployees()
    {
        return Lvl * Staff[Number];
    }

    public double GetManagerPrice()
    {
        return ManagerPrices[Number] * Math.Pow(Country.c, Country.Open - 1);
    }

    /// <summary>
    /// One more vehicle; the caller pays for it.
    /// </summary>
    public void Buy()
    {
        Lvl++;
        Save();
        var card = Card();
        card.ItemUpdate(Number);
        card.sec();
    }

    public void DonateAdd()
    {
        Lvl += 5;
        Save();
    }

    public void ManagerBuy()
    {
        World.money -= GetManagerPrice();
        Manager = true;
        PlayerPrefs.SetInt(Key + "Manager", 1);
        PlayerPrefs.Save();
        HandBegin();
        Card().ItemUpdate(Number);
    }

    public void HandBegin()
    {
        if (IsActive || Lvl == 0) return;
        Begin(DateTime.Now);
    }

    /// <summary>
    /// Pays every trip whose time has passed. A controlled line starts by itself and goes straight
    /// on with the next trip; any other line stops after one.
    /// </summary>
    public void Check()
    {
        if (Manager) HandBegin();
        if (!IsActive || Elapsed < Duration) return;
        if (!Manager)
        {
            World.money += GetIncome();
            IsActive = false;
            PP.SetDate(Key + "Begin", DateTime.MinValue);
            return;
        }
        var trips = Math.Floor(Elapsed / Duration);
        World.money += GetIncome() * trips;
        Begin(begin.AddSeconds(trips * Duration));
    }

    public float GetProgress()
    {
        if (!IsActive) return 0f;
        return (float)Math.Min(1, Elapsed / Duration);
    }

    public int GetTimeLeft()
    {
        return (int)Math.Ceiling(Math.Max(0, Duration - Elapsed));
    }

    /// <summary>
    /// Speed boosts shorten the trip: Up3 1% a level, the director (World.skill6) 2% a level, the
    /// line's own upgrades, and the bought speed-up 100%.
    /// </summary>
    public void ChangeDuration()
    {
        var speed = 1 + Country.Up3 / 100f + World.skill6 / 50f + Country.getPlusSpeed(Number + 1) + (World.buysal != 0 ? 1 : 0);
        Duration = TripSeconds[Number] / speed;
    }

    /// <summary>
    /// Seconds since the running trip began.
    /// </summary>
    private double Elapsed => (DateTime.Now - begin).TotalSeconds;

    private void Begin(DateTime start)
    {
        begin = start;
        IsActive = true;
        PP.SetDate(Key + "Begin", start);
    }

    private void Save()
    {
        PlayerPrefs.SetInt(Key + "Lvl", Lvl);
        PlayerPrefs.Save();
    }

    private static TransportUpdate Card()
    {
        return GameObject.Find("Camera").GetComponent<AdditionalWindows>().Transport.GetComponent<TransportUpdate>();
    }
}
