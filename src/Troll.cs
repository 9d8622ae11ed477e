/// <summary>
/// Troll prices and earns like the other vehicles, except its income bonus counts Build3 and
/// getPlusIncome(3).
/// </summary>
public class Troll : Vehicle
{
    public Troll(Country country, int number)
        : base(country, number)
    {
    }


    public override double GetPrice()
    {
        // The discount factor drops 1 percent per s3 level and 2 percent per Up5 level: s3 5 and
        // Up5 5 leave 0.85.
        var i = Prices[Number] * System.Math.Pow(CountK[Number], Lvl) * System.Math.Pow(Country.c, Country.Open - 1) * (1 - World.s3.lvl / 100f - Country.Up5 / 50f);

        if (World.buysale != 0) return i / 2;
        return i;
    }

    public override double GetIncome()
    {
        var i = Lvl * (Incomes[Number] * System.Math.Pow(Country.r, Country.Open - 1) * (1f + Country.Build3 / 20f + Country.Up1 / 50f + Country.Up2 / 100f * 3 + GetGlobalBoostIncome() + World.s2.lvl / 50f + Country.getPlusIncome(3) / 100f));

        if (World.buyrev != 0) return i * 2;
        return i;
    }
}
