/*
 * Holds one country's progress, loaded from PlayerPrefs under keys prefixed with its Name, and
 * derives prices, income and salary from it plus global World values. The named constructor
 * creates the six vehicles and reads every count. CountryUpdate rereads building and improvement
 * counts, while SaveBuild, SaveUp and SavePlus write them back and flush. Prices grow
 * geometrically with the amount already bought and with Open.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

public class Country
{
    public string Name;
    /// <summary>
    /// Used as an exponent in every price: c^(Open - 1), so Open 1 gives factor 1 and Open 3 gives
    /// 1.6² = 2.56.
    /// </summary>
    public int Open;
    public int Build1;
    public int Build2;
    public int Build3;
    public int Build4;
    public int Build5;
    public int Up1;
    public int Up2;
    public int Up3;
    public int Up4;
    public int Up5;
    public long Price = 100;
    public static float Salary = 5000f;
    /// <summary>
    /// Growth base for improvement prices. Local loop variables named i in the constructor and
    /// ChangeDuration hide this field inside those loops.
    /// </summary>
    public static float i = 5;
    public static float b = 5;
    public float r = 1.2f;
    public float c = 1.6f;
    public float t = 1.08f;
    public static double[] BuildingPrices = { 75000, 15000 ,75000, 350000, 7000000 };
    public static double[] ImprovePrices = { 150000, 175000, 200000, 225000, 350000 };
    public static double[] UpgradePrices = { 100000, 50000, 100000, 225000, 350000 };
    public Sprite spr;
    //vehicle's pluses
    public static int p, p11, p12, p13, p14, p15, p21, p22, p23, p24, p25, p31, p32, p33, p34, p35, p41, p42, p43, p44, p45, p51, p52, p53, p54, p55, p61, p62, p63, p64, p65;
    /// <summary>
    /// 31 slots copied from the static fields at construction. Slot 0 is never loaded or saved;
    /// vehicle v's plus j lives at (v - 1) * 5 + j, so vehicle 6 plus 5 is slot 30.
    /// </summary>
    public int[] pluses = { p, p11, p12, p13, p14, p15, p21, p22, p23, p24, p25, p31, p32, p33, p34, p35, p41, p42, p43, p44, p45, p51, p52, p53, p54, p55, p61, p62, p63, p64, p65 };

    

    public Taxi Taxi;
    public Prokat Prokat;
    public Troll Troll;
    public Microbus Microbus;
    public Bus Bus;
    public Truck Truck;
    /// <summary>
    /// Vehicles in index order 0 to 5. The parameterless constructor leaves this null, so
    /// ChangeDuration, GetIPS and getEmploy need the named constructor.
    /// </summary>
    public Vehicle[] Transports;

    public Country() { }
    public Country(string pName)
    {
        Name = pName;
        Open = PlayerPrefs.GetInt(pName + "Open");
        Taxi = new Taxi(this, 0);
        Prokat = new Prokat(this, 1);
        Troll = new Troll(this, 2);
        Microbus = new Microbus(this, 3);
        Bus = new Bus(this, 4);
        Truck = new Truck(this, 5);
        Transports = new Vehicle[] { Taxi, Prokat, Troll, Microbus, Bus, Truck }; 
        Build1 = PlayerPrefs.GetInt(pName + "Build1");
        Build2 = PlayerPrefs.GetInt(pName + "Build2");
        Build3 = PlayerPrefs.GetInt(pName + "Build3");
        Build4 = PlayerPrefs.GetInt(pName + "Build4");
        Build5 = PlayerPrefs.GetInt(pName + "Build5");
        Up1 = PlayerPrefs.GetInt(pName + "Up1");
        Up2 = PlayerPrefs.GetInt(pName + "Up2");
        Up3 = PlayerPrefs.GetInt(pName + "Up3");
        Up4 = PlayerPrefs.GetInt(pName + "Up4");
        Up5 = PlayerPrefs.GetInt(pName + "Up5");
        // k walks slots 1 to 30 while i and j build keys such as Name + "p" + 2 + 3 for slot 8.
        int k = 1;
        for (int i = 1; i < 7; i++)
        {
            for (int j = 1; j < 6; j++) { pluses[k] = PlayerPrefs.GetInt(Name + "p" + i + j); k++; }
        }
    }

    public void ChangeDuration()
    {
        foreach (var i in Transports)
        {
            i.ChangeDuration();
        }

    }
    //properties
    public double GetIPS()
    {
        double IPS = 0;
        foreach (var item in Transports)
        {
            IPS += item.IPS();
        }
        return IPS;
    }
    public int getEmploy()
    {
        int a = 0;
        foreach (var item in Transports)
        {
            a += item.GetEmployees();
        }
        return a;
    }
    public int getPlusIncome(int a) //access to plusincome of plus
    {
        // With a 1-based vehicle number, weights its plus slots 2, 3 and 5 by 2, 3 and 4; slots 1
        // and 4 feed getPlusSpeed instead. E.g. a = 2 reads slots 7, 8 and 10.
        a -= 1;

        return pluses[5 * a + 2] * 2 + pluses[5 * a + 3] * 3 + pluses[5 * a + 5] * 4;
    }
    public float getPlusSpeed(int a) //access to plusspeed of plus
    {
        a -= 1;
        // Returns a fraction: slot 1 counts one percent per level and slot 4 counts two; e.g.
        // counts 3 and 2 give (3 + 4) / 100 = 0.07.
        return (pluses[5 * a + 1] + pluses[5 * a + 4] * 2) / 100.0f;

    }
    public double getSalary()
    {
        // Zero while World.buysal is nonzero. Otherwise each employee costs 5000 × (1 - skill2/50
        // - Up3/100 + Up2/50); e.g. 10 employees with skill2 5 and both upgrades 0 cost 45000.
        if (World.buysal == 0)
        {
            return (getEmploy() * Salary * (1 - World.skill2 / 50f - Up3 / 100f + Up2 / 50f));
        }
        else
        {
            return 0;
        }
    }

    public double getPrice() //price of opening the country
    {
        // Uses World.Number rather than this country. Number 0 is free, and later ones start at
        // 4,000,000 if "cv" is "New", else 1,500,000. Each step multiplies the price by 1.95, and
        // each skill4 level takes off 2%; e.g. number 2, new, skill4 0 costs 7,800,000.
        if (World.Number != 0)
        {
            if (PlayerPrefs.GetString("cv") == "New")
                return 4000000 * System.Math.Pow(1.95, World.Number - 1) * (1 - World.skill4 / 50f);
            else
                return 1500000 * System.Math.Pow(1.95, World.Number - 1) * (1 - World.skill4 / 50f);
        }
        else return 0;
    }
    public double getImprovePrice1()
    {
        // Base price × 5 per level owned × 1.6^(Open - 1); e.g. Up1 2 and Open 1 give 150000 × 25
        // = 3,750,000.
        return ImprovePrices[0] * System.Math.Pow(i, Up1) * System.Math.Pow(c, Open - 1);
    }
    public double getImprovePrice2()
    {
        return ImprovePrices[1] * System.Math.Pow(i, Up2) * System.Math.Pow(c, Open - 1);
    }
    public double getImprovePrice3()
    {
        return ImprovePrices[2] * System.Math.Pow(i, Up3) * System.Math.Pow(c, Open - 1);
    }
    public double getImprovePrice4()
    {
        return ImprovePrices[3] * System.Math.Pow(i, Up4) * System.Math.Pow(c, Open - 1);
    }
    public double getImprovePrice5()
    {
        return ImprovePrices[4] * System.Math.Pow(i, Up5) * System.Math.Pow(c, Open - 1);
    }




    public double getBuildPrice1()
    {
        // Like the improvement prices, with a discount of 1% per World.s4 level and 2% per Up4
        // level; e.g. Build2 1, Open 1, s4 level 0 and Up4 5 give 15000 × 5 × 0.9 = 67500.
        return BuildingPrices[0] * System.Math.Pow(b, Build1) * System.Math.Pow(c, (Open - 1)) * (1 - World.s4.lvl / 100f - Up4 / 50f);
    }
    public double getBuildPrice2()
    {
        return BuildingPrices[1] * System.Math.Pow(b, Build2) * System.Math.Pow(c, (Open - 1)) * (1 - World.s4.lvl / 100f - Up4 / 50f);
    }
    public double getBuildPrice3()
    {
        return BuildingPrices[2] * System.Math.Pow(b, Build3) * System.Math.Pow(c, (Open - 1)) * (1 - World.s4.lvl / 100f - Up4 / 50f);
    }
    public double getBuildPrice4()
    {
        return BuildingPrices[3] * System.Math.Pow(b, Build4) * System.Math.Pow(c, (Open - 1)) * (1 - World.s4.lvl / 100f - Up4 / 50f);
    }
    public double getBuildPrice5()
    {
        return BuildingPrices[4] * System.Math.Pow(b, Build5) * System.Math.Pow(c, (Open - 1)) * (1 - World.s4.lvl / 100f - Up4 / 50f);
    }
    public double getPlusPrice(int a) // get price of upgrades' plus
    {
        // a runs 1 to 5, and (a - 1) / 2 is integer division, so the middle factor is 1, 1, 2, 2,
        // 3. E.g. pl 1, a 3, count 0 and Open 1 give 100000 × 3 × 2 = 600,000.
        return World.pl * UpgradePrices[a - 1] * a * (1 + (a - 1) / 2) * System.Math.Pow(b, pluses[(World.pl - 1) * 5 + a]) * System.Math.Pow(c, Open - 1);

    }


    //methods

    public void CountryUpdate()
    {
        // Rereads only Open and the building and improvement counts; pluses keep their in-memory
        // values.
        Open = PlayerPrefs.GetInt(Name + "Open");
        Build1 = PlayerPrefs.GetInt(Name + "Build1");
        Build2 = PlayerPrefs.GetInt(Name + "Build2");
        Build3 = PlayerPrefs.GetInt(Name + "Build3");
        Build4 = PlayerPrefs.GetInt(Name + "Build4");
        Build5 = PlayerPrefs.GetInt(Name + "Build5");
        Up1 = PlayerPrefs.GetInt(Name + "Up1");
        Up2 = PlayerPrefs.GetInt(Name + "Up2");
        Up3 = PlayerPrefs.GetInt(Name + "Up3");
        Up4 = PlayerPrefs.GetInt(Name + "Up4");
        Up5 = PlayerPrefs.GetInt(Name + "Up5");
    }

    public void SaveBuild()
    {
        PlayerPrefs.SetInt(Name + "Build1", Build1);
        PlayerPrefs.SetInt(Name + "Build2", Build2);
        PlayerPrefs.SetInt(Name + "Build3", Build3);
        PlayerPrefs.SetInt(Name + "Build4", Build4);
        PlayerPrefs.SetInt(Name + "Build5", Build5);
        PlayerPrefs.Save();
    }
    public void SaveUp()
    {
        PlayerPrefs.SetInt(Name + "Up1", Up1);
        PlayerPrefs.SetInt(Name + "Up2", Up2);
        PlayerPrefs.SetInt(Name + "Up3", Up3);
        PlayerPrefs.SetInt(Name + "Up4", Up4);
        PlayerPrefs.SetInt(Name + "Up5", Up5);
        PlayerPrefs.Save();
    }
    public void SavePlus()
    {
        int k = 1;
        for (int i = 1; i < 7; i++)
        {
            for (int j = 1; j < 6; j++) { PlayerPrefs.SetInt(Name + "p" + i + j, pluses[k]); k++; }
        }
        PlayerPrefs.Save();
    }
    public long price(long x) //for shop: cutting the price
    {
        // Truncates to a step that grows with the band: hundreds below a million, then 100,000s
        // below a billion, and so on; e.g. 1,234,567 becomes 1,200,000. Values below 1000,
        // including negatives, come back unchanged.
        if (x >= 1000 && x < 1000000)
        {
            return x / 100 * 100;
        }
        else if (x >= 1000000 && x < 1000000000)
        {
            return x / 100000 * 100000;
        }
        else if (x >= 1000000000 && x < 1000000000000)
        {
            return x / 100000000 * 100000000;
        }
        else if (x >= 1000000000000 && x < 1000000000000000)
        {
            return x / 100000000000 * 100000000000;
        }
        else if (x >= 1000000000000000 && x < 1000000000000000000)
        {
            return x / 100000000000000 * 100000000000000;
        }
        else if (x >= 1000000000000000000)
        {
            return x / 100000000000000000 * 100000000000000000;
        }
        else return x;
    }
    public string pricetxt(long x) //for shop: converting price to text
    {
        // K and M use "#.#", which drops a trailing zero (1,500 gives "1.5K", 1,000,000 gives
        // "1M"), while B and above use "0.0" ("3.0B"). The float division keeps only about seven
        // significant digits.
        if (x >= 1000 && x < 1000000) //thousand
        {
            float y = x / 1000.0f;
            return y.ToString("#.#", CultureInfo.CreateSpecificCulture("en-US")) + "K";
        }
        else if (x >= 1000000 && x < 1000000000) //million
        {
            float y = x / 1000000.0f;
            return y.ToString("#.#", CultureInfo.CreateSpecificCulture("en-US")) + "M";
        }
        else if (x >= 1000000000 && x < 1000000000000) //billion
        {
            float y = x / 1000000000.0f;
            return y.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + "B";
        }
        else if (x >= 1000000000000 && x < 1000000000000000) //trillion
        {
            float y = x / 1000000000000.0f;
            return y.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + "T";
        }
        else if (x >= 1000000000000000 && x < 1000000000000000000) //quadrillion
        {
            float y = x / 1000000000000000.0f;
            return y.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + "q";
        }
        else if (x >= 1000000000000000000) //quintillion
        {
            float y = x / 1000000000000000000.0f;
            return y.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + "Q";
        }
        else return x.ToString() + "$";
    }
    private static string[] ShortScaleReference =
    {
        "K", //10³
        "M", //10^6 Million
        "B", //10^9 Billion
        "T", //10^12 Trillion
        "q", //10^15 Quadrillion
        "Q", //10^18 Quintillion
        "s",
        "S",
        " o",
        "N",
        "d",
        "U",
        "D",
        "t",
    };

    /// <summary>
    /// Same algorithm as ConvertHelper.GetStringMoney but with an uppercase K. A long argument
    /// binds to the overload above, whose formatting differs.
    /// </summary>
    public string pricetxt(double value)
    {
        int ShortScalingIndex = -1;
        while (value >= 1000.0 && ShortScalingIndex < ShortScaleReference.Length - 1)
        {
            value /= 1000.0;
            ShortScalingIndex++;
        }
        if (ShortScalingIndex == -1) return value.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + "$";
        return value.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + ShortScaleReference[ShortScalingIndex];
    }

    public double GetIPS1()
    {
        return Taxi.IPS();
    }

    public double GetIPS2()
    {
        return Prokat.IPS();
    }


    public double GetIPS3()
    {
        return Troll.IPS();
    }


    public double GetIPS4()
    {
        return Microbus.IPS();
    }


    public double GetIPS5()
    {
        return Bus.IPS();
    }


    public double GetIPS6()
    {
        return Truck.IPS();
    }


}
