/// <summary>
/// Microbus uses the same price formula as the other vehicles; its income bonus draws on Build4 and
/// getPlusIncome(4).
/// </summary>
public class Microbus : Vehicle
{
    public Microbus(Country country, int number)
        : base(country, number)
    {
    }


    public override double GetPrice()
    {
        // Example: CountK 1.1 at Lvl 2 gives 1.21 times the base; Open 1 makes the country factor
        // 1.
        var i = Prices[Number] * System.Math.Pow(CountK[Number], Lvl) * System.Math.Pow(Country.c, Country.Open - 1) * (1 - World.s3.lvl / 100f - Country.Up5 / 50f);

        if (World.buysale != 0) return i / 2;
        return i;
    }

    public override double GetIncome()
    {
        var i = Lvl * (Incomes[Number] * System.Math.Pow(Country.r, Country.Open - 1) * (1f + Country.Build4 / 20f + Country.Up1 / 50f + Country.Up2 / 100f * 3 + GetGlobalBoostIncome() + World.s2.lvl / 50f + Country.getPlusIncome(4) / 100f));

        if (World.buyrev != 0) return i * 2;
        return i;
    }
}
