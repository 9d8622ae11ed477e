/// <summary>
/// Truck prices and earns like the other vehicles, except its income bonus counts Build5 and
/// getPlusIncome(6).
/// </summary>
public class Truck : Vehicle
{
    public Truck(Country country, int number)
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
        // Each Build5 level adds 5 percent and each s2 level 2 percent; the f suffix keeps these
        // divisions fractional.
        var i = Lvl * (Incomes[Number] * System.Math.Pow(Country.r, Country.Open - 1) * (1f + Country.Build5 / 20f + Country.Up1 / 50f + Country.Up2 / 100f * 3 + GetGlobalBoostIncome() + World.s2.lvl / 50f + Country.getPlusIncome(6) / 100f));

        if (World.buyrev != 0) return i * 2;
        return i;
    }
}
