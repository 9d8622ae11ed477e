/*
 * Runs the in-app store panel. Each store button's click subscribes one reward handler to
 * PurchaseManager's static success event, then asks the PurchaseManager on ImageBuy to buy a
 * consumable by index. On success the handler grants its reward and unsubscribes itself. The
 * reward is money scaled by income, a three-day boost whose end time lives on Camera's First
 * component and in PlayerPrefs, or extra transport in open countries. Start fills and localizes
 * labels, then starts a per-second refresh showing boost countdowns.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class Buy : MonoBehaviour
{
	public GameObject IBuy;
	
	/// <summary>
	/// Money from the first pack is income times 70000, raised 2.5% per World.Number, plus a flat
	/// 1000. With Income() = 10 and Number = 4 it is 10 × 70000 × 1.1 + 1000 = 771000. It is
	/// recomputed on every read, so b1 credits the value at completion time.
	/// </summary>
	private double DonateMoneyRevenue1 {
		get { return World.Income() * 70000d * (1d + World.Number * 0.025) + 1000d; }
	}

	/// <summary>
	/// Same formula with three times the multiplier: for Income() = 10 and Number = 4 it gives 10 ×
	/// 210000 × 1.1 + 1000 = 2311000.
	/// </summary>
	private double DonateMoneyRevenue2 {
		get { return World.Income() * 210000d * (1d + World.Number * 0.025) + 1000d; }
	}
	
	double buy1;
	double buy2;
	
	/// <summary>
	/// Labels are written in English first, and lang then overwrites them on Russian, Belarusian or
	/// Ukrainian systems.
	/// </summary>
	void Start(){
		GameObject.Find("EmpBoost1").GetComponent<Text> ().text = "You'll get: \n"+World.getMoney(DonateMoneyRevenue1);
		GameObject.Find("EmpBoost2").GetComponent<Text> ().text = "You'll get: \n"+World.getMoney(DonateMoneyRevenue2);
		lang();
		InvokeRepeating ("sec", 0f, 1f);
	}
	/// <summary>
	/// Rewrites both money-pack labels from current income, English first and then localized for
	/// the same three languages.
	/// </summary>
	public void upd(){
		GameObject.Find("EmpBoost1").GetComponent<Text> ().text = "You'll get: \n"+World.getMoney(DonateMoneyRevenue1);
		GameObject.Find("EmpBoost2").GetComponent<Text> ().text = "You'll get: \n"+World.getMoney(DonateMoneyRevenue2);
		if ((Application.systemLanguage == SystemLanguage.Russian)||(Application.systemLanguage == SystemLanguage.Belarusian)||(Application.systemLanguage == SystemLanguage.Ukrainian)){
			GameObject.Find("EmpBoost1").GetComponent<Text> ().text = "Вы получите: \n"+World.getMoney(DonateMoneyRevenue1);
			GameObject.Find("EmpBoost2").GetComponent<Text> ().text = "Вы получите: \n"+World.getMoney(DonateMoneyRevenue2);
		}
	}

	/// <summary>
	/// The GameObject name picks the product, and button numbers 1 to 6 map to indexes 0 to 5. The
	/// handler is attached before BuyConsumable is called, so it is in place when the success event
	/// fires.
	/// </summary>
	void OnMouseUpAsButton(){
		string s=gameObject.name;
		switch (s) {
		case "EmpBuy1":
			PurchaseManager.OnPurchaseConsumable += new PurchaseManager.OnSuccessConsumable(b1);
			GameObject.Find("ImageBuy").GetComponent<PurchaseManager>().BuyConsumable(0);
			break;
		case "EmpBuy2":
			PurchaseManager.OnPurchaseConsumable += new PurchaseManager.OnSuccessConsumable(b2);
			GameObject.Find("ImageBuy").GetComponent<PurchaseManager>().BuyConsumable(1);
			break;
		case "EmpBuy3":
			PurchaseManager.OnPurchaseConsumable += new PurchaseManager.OnSuccessConsumable(b3);
			GameObject.Find("ImageBuy").GetComponent<PurchaseManager>().BuyConsumable(2);
			break;
		case "EmpBuy4":
			PurchaseManager.OnPurchaseConsumable += new PurchaseManager.OnSuccessConsumable(b4);
			GameObject.Find("ImageBuy").GetComponent<PurchaseManager>().BuyConsumable(3);
			break;
		case "EmpBuy5":
			PurchaseManager.OnPurchaseConsumable += new PurchaseManager.OnSuccessConsumable(b5);
			GameObject.Find("ImageBuy").GetComponent<PurchaseManager>().BuyConsumable(4);
			break;
		case "EmpBuy6":
			PurchaseManager.OnPurchaseConsumable += new PurchaseManager.OnSuccessConsumable(b6);
			GameObject.Find("ImageBuy").GetComponent<PurchaseManager>().BuyConsumable(5);
			break;
		}
	}
	/// <summary>
	/// Credits the first pack and detaches. Removing with a freshly built delegate works because C#
	/// delegate equality compares target and method.
	/// </summary>
	public void b1(PurchaseEventArgs args) {
		World.money += DonateMoneyRevenue1;
		PurchaseManager.OnPurchaseConsumable -= new PurchaseManager.OnSuccessConsumable(b1);
	}
	public void b2(PurchaseEventArgs args) {
		World.money += DonateMoneyRevenue2;
		PurchaseManager.OnPurchaseConsumable -= new PurchaseManager.OnSuccessConsumable(b2);
	}
	/// <summary>
	/// Grants the World.buysale boost for three days. If it is already active, the days are added
	/// to the stored end, so one day left becomes four. Otherwise the flag is set and saved, and
	/// the end is now plus three days.
	/// </summary>
	public void b3(PurchaseEventArgs args) {
		
		System.DateTime time;
		if (World.buysale == 1)
			time = GameObject.Find ("Camera").GetComponent<First> ().timesale.AddDays (3);
		else {
			World.buysale = 1;
			PlayerPrefs.SetInt ("buysale", World.buysale);
			time = System.DateTime.Now.AddDays (3);
		}
		// End time and remaining span live on Camera's First component, which sec reads for the
		// countdown.
		GameObject.Find ("Camera").GetComponent<First> ().timesale = time;
		GameObject.Find ("Camera").GetComponent<First> ().spansale = (time - System.DateTime.Now);

		// The end is persisted as six integers down to the second, so milliseconds are lost. Save
		// writes them out immediately.
		PlayerPrefs.SetInt ("saleyear", time.Year);
		PlayerPrefs.SetInt ("salemonth", time.Month);
		PlayerPrefs.SetInt ("saleday", time.Day);
		PlayerPrefs.SetInt ("salehour", time.Hour);
		PlayerPrefs.SetInt ("saleminute", time.Minute);
		PlayerPrefs.SetInt ("salesecond", time.Second);
		PlayerPrefs.Save ();
		PurchaseManager.OnPurchaseConsumable -= new PurchaseManager.OnSuccessConsumable(b3);
	}
	/// <summary>
	/// Same extension logic as b3, for the World.buyrev boost and the rev-prefixed keys.
	/// </summary>
	public void b4(PurchaseEventArgs args) {
		
		System.DateTime time;
		if (World.buyrev == 1)
			time = GameObject.Find ("Camera").GetComponent<First> ().timerev.AddDays (3);
		else {
			World.buyrev = 1;
			PlayerPrefs.SetInt ("buyrev", World.buyrev);
			time = System.DateTime.Now.AddDays (3);
		}
		GameObject.Find ("Camera").GetComponent<First> ().timerev = time;
		GameObject.Find ("Camera").GetComponent<First> ().spanrev = (time - System.DateTime.Now);

		PlayerPrefs.SetInt ("revyear", time.Year);
		PlayerPrefs.SetInt ("revmonth", time.Month);
		PlayerPrefs.SetInt ("revday", time.Day);
		PlayerPrefs.SetInt ("revhour", time.Hour);
		PlayerPrefs.SetInt ("revminute", time.Minute);
		PlayerPrefs.SetInt ("revsecond", time.Second);
		PlayerPrefs.Save ();
		PurchaseManager.OnPurchaseConsumable -= new PurchaseManager.OnSuccessConsumable(b4);
	}
	/// <summary>
	/// Same extension logic as b3, for the World.buysal boost and the sal-prefixed keys.
	/// </summary>
	public void b5(PurchaseEventArgs args) {
		
		System.DateTime time;
		if (World.buysal == 1)
			time = GameObject.Find ("Camera").GetComponent<First> ().timesal.AddDays (3);
		else {
			World.buysal = 1;
			PlayerPrefs.SetInt ("buysal", World.buysal);
			time = System.DateTime.Now.AddDays (3);
		}
		GameObject.Find ("Camera").GetComponent<First> ().timesal = time;
		GameObject.Find ("Camera").GetComponent<First> ().spansal = (time - System.DateTime.Now);

		PlayerPrefs.SetInt ("salyear", time.Year);
		PlayerPrefs.SetInt ("salmonth", time.Month);
		PlayerPrefs.SetInt ("salday", time.Day);
		PlayerPrefs.SetInt ("salhour", time.Hour);
		PlayerPrefs.SetInt ("salminute", time.Minute);
		PlayerPrefs.SetInt ("salsecond", time.Second);
		PlayerPrefs.Save ();
		PurchaseManager.OnPurchaseConsumable -= new PurchaseManager.OnSuccessConsumable(b5);
	}
	/// <summary>
	/// Adds Taxi in every country in World.allopen, and each other type only when its Build counter
	/// is above zero. Microbus and Bus share the Build4 check. upd then refreshes the pack labels.
	/// </summary>
	public void b6(PurchaseEventArgs args) {
		foreach (Country country in World.allopen) {
			country.Taxi.DonateAdd();
			if(country.Build4>0) country.Microbus.DonateAdd();
			if(country.Build2>0) country.Prokat.DonateAdd();
			if(country.Build3>0) country.Troll.DonateAdd();
			if(country.Build5>0) country.Truck.DonateAdd();
			if(country.Build4>0) country.Bus.DonateAdd();
		}
		PurchaseManager.OnPurchaseConsumable -= new PurchaseManager.OnSuccessConsumable(b6);
		upd ();
	}

	/// <summary>
	/// Replaces every store label with Russian text for the three languages; for other languages
	/// the scene text stays.
	/// </summary>
	void lang(){
		if ((Application.systemLanguage == SystemLanguage.Russian)||(Application.systemLanguage == SystemLanguage.Belarusian)||(Application.systemLanguage == SystemLanguage.Ukrainian)){
			GameObject.Find ("EmpName1").GetComponent<Text> ().text = "Кейс с деньгами";
			GameObject.Find ("EmpBoost1").GetComponent<Text> ().text = "Вы получите: \n" + World.getMoney (DonateMoneyRevenue1);
			GameObject.Find ("EmpPriceBuy1").GetComponent<Text> ().text = "59 руб.";
			GameObject.Find ("EmpName2").GetComponent<Text> ().text = "Мешок денег";
			GameObject.Find ("EmpBoost2").GetComponent<Text> ().text = "Вы получите: \n" + World.getMoney (DonateMoneyRevenue2);
			GameObject.Find ("EmpPriceBuy2").GetComponent<Text> ().text = "149 руб.";
			GameObject.Find ("EmpName3").GetComponent<Text> ().text = "Дешевый транспорт";
			GameObject.Find ("EmpBoost3").GetComponent<Text> ().text = "Стоимость транспорта - 50% на 3 дня";
			GameObject.Find ("EmpPriceBuy3").GetComponent<Text> ().text = "119 руб.";
			GameObject.Find ("EmpName4").GetComponent<Text> ().text = "Дополнительный доход";
			GameObject.Find ("EmpBoost4").GetComponent<Text> ().text = "Доход от транспорта x2 на 3 дня";
			GameObject.Find ("EmpPriceBuy4").GetComponent<Text> ().text = "119 руб.";
			GameObject.Find ("EmpName5").GetComponent<Text> ().text = "Ускорение";
			GameObject.Find ("EmpBoost5").GetComponent<Text> ().text = "Скорость поездов + 100% на 3 дня";
			GameObject.Find ("EmpPriceBuy5").GetComponent<Text> ().text = "119 руб.";
			GameObject.Find ("EmpName6").GetComponent<Text> ().text = "Большое пополнение";
			GameObject.Find ("EmpBoost6").GetComponent<Text> ().text = "+5 каждого доступного транспорта в каждой открытой стране";
			GameObject.Find ("EmpPriceBuy6").GetComponent<Text> ().text = "349 руб.";
			GameObject.Find ("TopText").GetComponent<Text> ().text = "магазин";
		}
	}

	/// <summary>
	/// Runs once a second while the store panel is active. A boost whose flag is 1 shows its
	/// remaining span, truncated to whole seconds. Otherwise the label shows the USD price,
	/// replaced by the ruble price for the three languages.
	/// </summary>
	void sec(){
		if(IBuy.activeInHierarchy){
			if(World.buysale == 1)
				GameObject.Find("EmpPriceBuy3").GetComponent<Text> ().text = ConvertHelper.GetStringTime ((int)(GameObject.Find ("Camera").GetComponent<First> ().spansale.TotalSeconds));
			else {
				GameObject.Find ("EmpPriceBuy3").GetComponent<Text> ().text = "1.99$";
				if ((Application.systemLanguage == SystemLanguage.Russian) || (Application.systemLanguage == SystemLanguage.Belarusian) || (Application.systemLanguage == SystemLanguage.Ukrainian))
					GameObject.Find ("EmpPriceBuy3").GetComponent<Text> ().text = "119 руб.";
			}
			if(World.buyrev == 1)
				GameObject.Find("EmpPriceBuy4").GetComponent<Text> ().text = ConvertHelper.GetStringTime ((int)(GameObject.Find ("Camera").GetComponent<First> ().spanrev.TotalSeconds));
			else {
				GameObject.Find ("EmpPriceBuy4").GetComponent<Text> ().text = "1.99$";
				if ((Application.systemLanguage == SystemLanguage.Russian) || (Application.systemLanguage == SystemLanguage.Belarusian) || (Application.systemLanguage == SystemLanguage.Ukrainian))
					GameObject.Find ("EmpPriceBuy4").GetComponent<Text> ().text = "119 руб.";
			}
			if(World.buysal == 1)
				GameObject.Find("EmpPriceBuy5").GetComponent<Text> ().text = ConvertHelper.GetStringTime ((int)(GameObject.Find ("Camera").GetComponent<First> ().spansal.TotalSeconds));
			else {
				GameObject.Find ("EmpPriceBuy5").GetComponent<Text> ().text = "1.99$";
				if ((Application.systemLanguage == SystemLanguage.Russian) || (Application.systemLanguage == SystemLanguage.Belarusian) || (Application.systemLanguage == SystemLanguage.Ukrainian))
					GameObject.Find ("EmpPriceBuy5").GetComponent<Text> ().text = "119 руб.";
			}
		}
	}
}
