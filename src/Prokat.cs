/// <summary>
/// Prokat prices and earns like the other vehicles, except its income bonus counts Build2 and
/// getPlusIncome(2).
/// </summary>
public class Prokat : Vehicle
{
    public Prokat(Country country, int number)
        : base(country, number)
    {
    }


    public override double GetPrice()
    {
        var i = Prices[Number] * System.Math.Pow(CountK[Number], Lvl) * System.Math.Pow(Country.c, Country.Open - 1) * (1 - World.s3.lvl / 100f - Country.Up5 / 50f);

        if (World.buysale != 0) return i / 2;
        return i;
    }

    public override double GetIncome()
    {
        // Each Up2 level adds 3 percent, so Up2 2 alone gives a 1.06 multiplier; Lvl 0 yields zero
        // income.
        var i = Lvl * (Incomes[Number] * System.Math.Pow(Country.r, Country.Open - 1) * (1f + Country.Build2 / 20f + Country.Up1 / 50f + Country.Up2 / 100f * 3 + GetGlobalBoostIncome() + World.s2.lvl / 50f + Country.getPlusIncome(2) / 100f));

        if (World.buyrev != 0) return i * 2;
        return i;
    }
}
