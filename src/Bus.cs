/// <summary>
/// Bus price grows geometrically with Lvl and country opening and shrinks with discounts; income is
/// Lvl times a per-Number base boosted by building, upgrade, global and getPlusIncome(5) bonuses.
/// </summary>
public class Bus : Vehicle
{
    public Bus(Country country, int number)
        : base(country, number)
    {
    }


    public override double GetPrice()
    {
        var i = Prices[Number] * System.Math.Pow(CountK[Number], Lvl) * System.Math.Pow(Country.c, Country.Open - 1) * (1 - World.s3.lvl / 100f - Country.Up5 / 50f);

        // Any nonzero buysale halves the price.
        if (World.buysale != 0) return i / 2;
        return i;
    }

    public override double GetIncome()
    {
        var i = Lvl * (Incomes[Number] * System.Math.Pow(Country.r, Country.Open - 1) * (1f + Country.Build4 / 20f + Country.Up1 / 50f + Country.Up2 / 100f * 3 + GetGlobalBoostIncome() + World.s2.lvl / 50f + Country.getPlusIncome(5) / 100f));

        if (World.buyrev != 0) return i * 2;
        return i;
    }
}
