/*
 * Holds the game's global state in static fields: cash, skill levels, purchase flags and one
 * Country object per country, grouped into per-region lists. The region Add methods fill those
 * lists, add() concatenates them into all, and sel() copies every country with Open above zero
 * into allopen. The vehicle-level, income, salary and employee sums all iterate allopen only, so
 * these calls must run in that order, and sel() again after a country opens. Money is formatted by
 * getMoney, which hands very large amounts to pricetxt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Firebase.RemoteConfig;
using UnityEngine.UI;
using Facebook.Unity;
using Google;
using System.Globalization;

public static class World
{

	/// <summary>
	/// Read once, when the class is first touched; PlayerPrefs.GetInt returns 0 when the key is
	/// absent, and later writes to the stored key are not reflected here.
	/// </summary>
	public static int Number = PlayerPrefs.GetInt("Number");
	public static int NAOpen = 0;
	public static int EuropeOpen = 0;
	public static int OceaniaOpen = 0;
	public static int AfricaOpen = 0;
	public static int AsiaOpen = 0;
	public static int sound = 1;
	public static int music = 1;
	public static float k = 0.7f;
	public static int nav = 0;
	public static int gui = 0;
	public static int pl = 0;

	public static string mat = "Africa";


	public static int skill1;
	public static int skill2;
	public static int skill3;
	public static int skill4;
	public static int skill5;
	public static int skill6;
	public static int buysal;
	public static int buysale;
	public static int buyrev;
	public static int hour;

	/// <summary>
	/// Starting cash of 500; kept as a double so it can exceed long range, and amounts above 1E+18
	/// are formatted by pricetxt.
	/// </summary>
	public static double money = 500;
	/// <summary>
	/// s5's lvl is read below as a percentage discount on every getEmpPrice result.
	/// </summary>
	public static SkillProgress s1 = new SkillProgress("s1", 100, 1.0f, 999999999);
	public static SkillProgress s2 = new SkillProgress("s2", 40000, 1.3f, 999999999);
	public static SkillProgress s3 = new SkillProgress("s3", 50000, 1.4f, 15);
	public static SkillProgress s4 = new SkillProgress("s4", 50000, 1.4f, 15);
	public static SkillProgress s5 = new SkillProgress("s5", 75000, 1.4f, 25);

	public static Country count = new Country();

	

	public static Country USA = new Country("USA");
	public static Country Canada = new Country("Canada");
	public static Country Mexico = new Country("Mexico");

	public static Country Argentina = new Country("Argentina");
	public static Country Paraguay = new Country("Paraguay");
	public static Country Brazil = new Country("Brazil");
	public static Country Uruguay = new Country("Uruguay");
	public static Country Chile = new Country("Chile");
	public static Country Venezuela = new Country("Venezuela");
	public static Country Bolivia = new Country("Bolivia");
	public static Country Colombia = new Country("Colombia");
	public static Country Ecuador = new Country("Ecuador");
	public static Country Peru = new Country("Peru");
	public static Country Suriname = new Country("Suriname");

	public static Country Australia = new Country("Australia");
	public static Country NewZealand = new Country("New Zealand");

	public static Country Austria = new Country("Austria");
	public static Country Belarus = new Country("Belarus");
	public static Country Bulgaria = new Country("Bulgaria");
	public static Country Estonia = new Country("Estonia");
	public static Country Finland = new Country("Finland");
	public static Country France = new Country("France");
	public static Country Germany = new Country("Germany");
	public static Country Greece = new Country("Greece");
	public static Country Ireland = new Country("Ireland");
	public static Country Italy = new Country("Italy");
	public static Country Latvia = new Country("Latvia");
	public static Country Lithuania = new Country("Lithuania");
	public static Country Norway = new Country("Norway");
	public static Country Poland = new Country("Poland");
	public static Country Portugal = new Country("Portugal");
	public static Country Romania = new Country("Romania");
	public static Country Russia = new Country("Russia");
	public static Country Serbia = new Country("Serbia");
	public static Country Slovakia = new Country("Slovakia");
	public static Country Slovenia = new Country("Slovenia");
	public static Country Spain = new Country("Spain");
	public static Country Sweden = new Country("Sweden");
	public static Country Ukraine = new Country("Ukraine");
	public static Country UnitedKingdom = new Country("United Kingdom");

	public static Country Afghanistan = new Country("Afghanistan");
	public static Country China = new Country("China");
	public static Country India = new Country("India");
	public static Country Iran = new Country("Iran");
	public static Country Iraq = new Country("Iraq");
	public static Country Japan = new Country("Japan");
	public static Country Kazakhstan = new Country("Kazakhstan");
	public static Country Mongolia = new Country("Mongolia");
	public static Country Myanmar = new Country("Myanmar");
	public static Country NorthKorea = new Country("North Korea");
	public static Country Oman = new Country("Oman");
	public static Country Pakistan = new Country("Pakistan");
	public static Country SaudiArabia = new Country("Saudi Arabia");
	public static Country SouthKorea = new Country("South Korea");
	public static Country Syria = new Country("Syria");
	public static Country Thailand = new Country("Thailand");
	public static Country Turkey = new Country("Turkey");
	public static Country Uzbekistan = new Country("Uzbekistan");
	public static Country Vietnam = new Country("Vietnam");
	public static Country Yemen = new Country("Yemen");

	public static Country Algeria = new Country("Algeria");
	public static Country Angola = new Country("Angola");
	public static Country Botswana = new Country("Botswana");
	public static Country Cameroon = new Country("Cameroon");
	public static Country CentralAfricanRepublic = new Country("Central African Republic");
	public static Country Chad = new Country("Chad");
	public static Country DemRepoftheCongo = new Country("Dem Rep of the Congo");
	public static Country Egypt = new Country("Egypt");
	public static Country Ethiopia = new Country("Ethiopia");
	public static Country Gabon = new Country("Gabon");
	public static Country Ghana = new Country("Ghana");
	public static Country Kenya = new Country("Kenya");
	public static Country Liberia = new Country("Liberia");
	public static Country Libya = new Country("Libya");
	public static Country Madagascar = new Country("Madagascar");
	public static Country Mali = new Country("Mali");
	public static Country Mauritania = new Country("Mauritania");
	public static Country Morocco = new Country("Morocco");
	public static Country Mozambique = new Country("Mozambique");
	public static Country Namibia = new Country("Namibia");
	public static Country Niger = new Country("Niger");
	public static Country Nigeria = new Country("Nigeria");
	public static Country Somalia = new Country("Somalia");
	public static Country SouthAfrica = new Country("South Africa");
	public static Country Sudan = new Country("Sudan");
	public static Country Tanzania = new Country("Tanzania");
	public static Country Zambia = new Country("Zambia");
	public static Country Zimbabwe = new Country("Zimbabwe");


	/// <summary>
	/// Each region list starts empty and is filled only by its matching Add method; calling that
	/// method twice adds its countries twice.
	/// </summary>
	public static List<Country> NA = new List<Country>();
	public static List<Country> SA = new List<Country>();
	public static List<Country> Europe = new List<Country>();
	public static List<Country> Asia = new List<Country>();
	public static List<Country> Oceania = new List<Country>();
	public static List<Country> Africa = new List<Country>();


	/// <summary>
	/// all is the concatenation built by add(); allopen is the subset picked by sel() and is the
	/// list every sum below iterates.
	/// </summary>
	public static List<Country> all = new List<Country>();
	public static List<Country> allopen = new List<Country>();
	public static List<SkillProgress> AllSkills = new List<SkillProgress>();

	/// <summary>
	/// Fills AllSkills with s2 to s5; s1 is not included. It appends without clearing, so each call
	/// adds the four skills again.
	/// </summary>
	public static void SkillsAdd()
	{
		AllSkills.Add(s2);
		AllSkills.Add(s3);
		AllSkills.Add(s4);
		AllSkills.Add(s5);
	}

	public static void NAAdd()
	{
		NA.Add(USA);
		NA.Add(Canada);
		NA.Add(Mexico);
	}

	public static void SAAdd()
	{
		SA.Add(Argentina);
		SA.Add(Paraguay);
		SA.Add(Brazil);
		SA.Add(Uruguay);
		SA.Add(Chile);
		SA.Add(Venezuela);
		SA.Add(Bolivia);
		SA.Add(Colombia);
		SA.Add(Ecuador);
		SA.Add(Peru);
		SA.Add(Suriname);
	}

	public static void EuropeAdd()
	{
		Europe.Add(Austria);
		Europe.Add(Belarus);
		Europe.Add(Bulgaria);
		Europe.Add(Estonia);
		Europe.Add(Finland);
		Europe.Add(France);
		Europe.Add(Germany);
		Europe.Add(Greece);
		Europe.Add(Ireland);
		Europe.Add(Italy);
		Europe.Add(Latvia);
		Europe.Add(Lithuania);
		Europe.Add(Norway);
		Europe.Add(Poland);
		Europe.Add(Portugal);
		Europe.Add(Romania);
		Europe.Add(Russia);
		Europe.Add(Serbia);
		Europe.Add(Slovakia);
		Europe.Add(Slovenia);
		Europe.Add(Spain);
		Europe.Add(Sweden);
		Europe.Add(Ukraine);
		Europe.Add(UnitedKingdom);
	}

	public static void AsiaAdd()
	{
		Asia.Add(Afghanistan);
		Asia.Add(China);
		Asia.Add(India);
		Asia.Add(Iran);
		Asia.Add(Iraq);
		Asia.Add(Japan);
		Asia.Add(Kazakhstan);
		Asia.Add(Mongolia);
		Asia.Add(Myanmar);
		Asia.Add(NorthKorea);
		Asia.Add(Oman);
		Asia.Add(Pakistan);
		Asia.Add(SaudiArabia);
		Asia.Add(SouthKorea);
		Asia.Add(Syria);
		Asia.Add(Thailand);
		Asia.Add(Turkey);
		Asia.Add(Uzbekistan);
		Asia.Add(Vietnam);
		Asia.Add(Yemen);
	}

	public static void OceaniaAdd()
	{
		Oceania.Add(Australia);
		Oceania.Add(NewZealand);
	}

	/// <summary>
	/// The order here differs from the declaration order and sets the order of Africa, and
	/// therefore of all and allopen.
	/// </summary>
	public static void AfricaAdd()
	{
		Africa.Add(Algeria);
		Africa.Add(Angola);
		Africa.Add(Botswana);
		Africa.Add(Cameroon);
		Africa.Add(CentralAfricanRepublic);
		Africa.Add(Chad);
		Africa.Add(Kenya);
		Africa.Add(Liberia);
		Africa.Add(Libya);
		Africa.Add(Madagascar);
		Africa.Add(Mali);
		Africa.Add(Mauritania);
		Africa.Add(Morocco);
		Africa.Add(Mozambique);
		Africa.Add(Namibia);
		Africa.Add(Niger);
		Africa.Add(Nigeria);
		Africa.Add(Somalia);
		Africa.Add(SouthAfrica);
		Africa.Add(Sudan);
		Africa.Add(Tanzania);
		Africa.Add(Zambia);
		Africa.Add(Zimbabwe);
		Africa.Add(DemRepoftheCongo);
		Africa.Add(Egypt);
		Africa.Add(Ethiopia);
		Africa.Add(Gabon);
		Africa.Add(Ghana);
	}

	/// <summary>
	/// Must run after the region Add methods, since it copies whatever they hold at that moment.
	/// Nothing is cleared first, so a second call duplicates every country in all.
	/// </summary>
	public static void add()
	{
		World.all.AddRange(World.NA);
		World.all.AddRange(World.SA);
		World.all.AddRange(World.Europe);
		World.all.AddRange(World.Asia);
		World.all.AddRange(World.Oceania);
		World.all.AddRange(World.Africa);
	}

	/// <summary>
	/// Adds each country in all with Open &gt; 0 to allopen without clearing it, so a repeat call
	/// adds already-present countries again and the sums below count them twice. A country opened
	/// after this call is not counted until it runs again.
	/// </summary>
	public static void sel()
	{
		foreach (Country coun in World.all)
		{
			if (coun.Open > 0)
			{
				World.allopen.Add(coun);
			}
		}
	}

	/// <summary>
	/// Sums the Truck level over open countries, returning 0 when allopen is empty; Taxi, Bus,
	/// Microbus, Prokat and Troll below follow the same pattern for their own facility.
	/// </summary>
	public static int Truck()
	{
		int num = 0;
		foreach (Country coun in World.allopen)
		{
			num += coun.Truck.Lvl;
		}
		return num;
	}

	public static int Taxi()
	{
		int num = 0;
		foreach (Country coun in World.allopen)
		{
			num += coun.Taxi.Lvl;
		}
		return num;
	}

	public static int Bus()
	{
		int num = 0;
		foreach (Country coun in World.allopen)
		{
			num += coun.Bus.Lvl;
		}
		return num;
	}

	public static int Microbus()
	{
		int num = 0;
		foreach (Country coun in World.allopen)
		{
			num += coun.Microbus.Lvl;
		}
		return num;
	}

	public static int Prokat()
	{
		int num = 0;
		foreach (Country coun in World.allopen)
		{
			num += coun.Prokat.Lvl;
		}
		return num;
	}

	public static int Troll()
	{
		int num = 0;
		foreach (Country coun in World.allopen)
		{
			num += coun.Troll.Lvl;
		}
		return num;
	}

	/// <summary>
	/// Amounts of 1 or less, negatives included, show as "0$". Up to 1E+18 the value is grouped
	/// using the Greek culture, whose group separator is a dot, so 1234567 becomes "1.234.567$".
	/// Larger values go to pricetxt.
	/// </summary>
	public static string getMoney(double money)
	{
		if (money > 1f)
		{
			if (money > 1E+18) return pricetxt(money);
			return money.ToString("##,#", CultureInfo.CreateSpecificCulture("el-GR")) + "$";
		}
		return "0$";
	}

	/// <summary>
	/// The cost grows by a factor of 9 per level of skill2 and is cut by s5.lvl percent. With
	/// skill2 = 2 and s5.lvl = 10 it is 300000 * 81 * 0.9 = 21,870,000. The other getEmpPrice
	/// methods differ only in base and factor.
	/// </summary>
	public static double getEmpPrice2()
	{
		return 300000 * Math.Pow(9f, skill2) * (1f - (float)World.s5.lvl / 100);
	}

	public static double getEmpPrice3()
	{
		return 200000 * Math.Pow(6f, skill3) * (1f - (float)World.s5.lvl / 100);
	}

	public static double getEmpPrice4()
	{
		return 250000 * Math.Pow(8f, skill4) * (1f - (float)World.s5.lvl / 100);
	}

	public static double getEmpPrice6()
	{
		return 500000 * Math.Pow(7f, skill6) * (1f - (float)World.s5.lvl / 100);
	}

	/// <summary>
	/// Each country's GetIPS value is converted to a whole number with Convert.ToInt64 before
	/// adding, so any fractional part is lost per country rather than once on the total.
	/// </summary>
	public static double Income()
	{
		long num = 0;
		foreach (Country coun in World.allopen)
		{
			num += Convert.ToInt64(coun.GetIPS());
		}
		return num;
	}

	/// <summary>
	/// Pays out at most once per clock hour. When buysal is 0 and the current hour differs from the
	/// stored hour, it sums getSalary over open countries and records the hour, so a second call
	/// within the same hour returns 0. With buysal non-zero it returns 0 and leaves hour unchanged.
	/// Because hour starts at 0, a first call made during hour 0 returns 0.
	/// </summary>
	public static double Salary()
	{
		if (buysal == 0)
		{
			if (hour != DateTime.Now.Hour)
			{
				double money = 0;
				foreach (Country coun in World.allopen)
				{
					money += coun.getSalary();
				}
				hour = DateTime.Now.Hour;
				return money;
			}
		}
		return 0;
	}

	/// <summary>
	/// Gives the same sum as Salary but without the hour check or update, so it can be called any
	/// number of times without changing when Salary next pays; it is still 0 whenever buysal is
	/// non-zero.
	/// </summary>
	public static double txtSalary()
	{
		if (buysal == 0)
		{
			double money = 0;
			foreach (Country coun in World.allopen)
			{
				money += coun.getSalary();
			}
			return money;
		}
		return 0;
	}

	/// <summary>
	/// The explicit zero branch is needed because the "##,#" format renders zero as an empty
	/// string.
	/// </summary>
	public static string getEmp()
	{
		long num = 0;
		foreach (Country coun in World.allopen)
		{
			num += Convert.ToInt64(coun.getEmploy());
		}
		return num > 0 ? num.ToString("##,#", CultureInfo.CreateSpecificCulture("el-GR")) : 0.ToString();
	}

	/// <summary>
	/// Returns the same total as getEmp, but as a number for arithmetic rather than as text for
	/// display.
	/// </summary>
	public static long getEmpLong()
	{
		long num = 0;
		foreach (Country coun in World.allopen)
		{
			num += Convert.ToInt64(coun.getEmploy());
		}
		return num;
	}



	/// <summary>
	/// Suffixes for successive factors of 1000 beyond 1000 * 1E+18, indexed by pricetxt; the last
	/// entry is used for anything larger.
	/// </summary>
	private static string[] ShortScaleReference = new string[8]
	{
		"s", "S", " o", "N", "d", "U", "D", "t"
	};
	/// <summary>
	/// Scales the value to units of 1E+18; below 1000 of those units it appends "Q", so 2.5E+18
	/// gives "2.5Q". Otherwise it divides by 1000 until the value is under 1000 or the last suffix
	/// is reached, counting steps in num. For example, 5E+21 becomes 5000, then 5 with num 0,
	/// giving "5.0" plus ShortScaleReference[0]. Once the last suffix is reached the number is not
	/// reduced further, so the printed value can exceed 1000.
	/// </summary>
	public static string pricetxt(double value)
	{
		int num = -1;
		value /= 1E+18;
		if (value < 1000)
		{
			return value.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + "Q";
		}
		while (value >= 1000 && num != ShortScaleReference.Length - 1)
		{
			value /= 1000;
			num++;
		}
		return value.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + ShortScaleReference[num];
	}
}
