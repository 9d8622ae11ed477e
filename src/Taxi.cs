/// <summary>
/// Taxi shares the vehicle price formula; its income multiplier has only Build1, Up1, Up2 and s2
/// terms, with no global boost or getPlusIncome bonus.
/// </summary>
public class Taxi : Vehicle
{
    public Taxi(Country country, int number)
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
        var i = Lvl * (Incomes[Number] * System.Math.Pow(Country.r, Country.Open - 1) * (1f + Country.Build1 / 20f + Country.Up1 / 50f + Country.Up2 / 100f * 3 + World.s2.lvl / 50f));

        // Any nonzero World.buyrev doubles the returned income.
        if (World.buyrev != 0) return i * 2;
        return i;
    }
}
