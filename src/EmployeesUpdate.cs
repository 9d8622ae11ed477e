/*
 * Keeps the employee panel's money readout and button sprites in step with what the player can
 * afford. It refreshes once a second while the Employees panel is active, and on demand from
 * Employees after a purchase. lang localizes labels once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmployeesUpdate : MonoBehaviour
{
	public GameObject Employees;
	/// <summary>
	/// Sprites swapped by sec for affordable and unaffordable buy and ad buttons.
	/// </summary>
	public Sprite buyactive, buynoactive, adactive, adnoactive;

	void Start () {
		InvokeRepeating ("sec", 0f, 1f);
		lang ();
	}

	/// <summary>
	/// A buy button gets the active sprite when World.money covers its price, and an ad button when
	/// money covers price times World.k. Skills 2 and 4 also need a level below 20, matching the
	/// click checks in Employees.
	/// </summary>
	public void sec()
	{
		if (Employees.activeInHierarchy) {
			GameObject.Find ("MoneyText").GetComponent<Text> ().text=World.getMoney(World.money);

			if (World.money >= World.getEmpPrice2() && World.skill2<20)
				GameObject.Find ("EmpBuy2").GetComponent<Image> ().sprite = buyactive;
			else
				GameObject.Find ("EmpBuy2").GetComponent<Image> ().sprite = buynoactive;
			if (World.money >= World.getEmpPrice2()*World.k && World.skill2<20)
				GameObject.Find ("EmpAd2").GetComponent<Image> ().sprite = adactive;
			else
				GameObject.Find ("EmpAd2").GetComponent<Image> ().sprite = adnoactive;

			if (World.money >= World.getEmpPrice3())
				GameObject.Find ("EmpBuy3").GetComponent<Image> ().sprite = buyactive;
			else
				GameObject.Find ("EmpBuy3").GetComponent<Image> ().sprite = buynoactive;
			if (World.money >= World.getEmpPrice3()*World.k)
				GameObject.Find ("EmpAd3").GetComponent<Image> ().sprite = adactive;
			else
				GameObject.Find ("EmpAd3").GetComponent<Image> ().sprite = adnoactive;

			if (World.money >= World.getEmpPrice4() && World.skill4<20)
				GameObject.Find ("EmpBuy4").GetComponent<Image> ().sprite = buyactive;
			else
				GameObject.Find ("EmpBuy4").GetComponent<Image> ().sprite = buynoactive;
			if (World.money >= World.getEmpPrice4()*World.k && World.skill4<20)
				GameObject.Find ("EmpAd4").GetComponent<Image> ().sprite = adactive;
			else
				GameObject.Find ("EmpAd4").GetComponent<Image> ().sprite = adnoactive;

			if (World.money >= World.getEmpPrice6())
				GameObject.Find ("EmpBuy6").GetComponent<Image> ().sprite = buyactive;
			else
				GameObject.Find ("EmpBuy6").GetComponent<Image> ().sprite = buynoactive;
			if (World.money >= World.getEmpPrice6()*World.k)
				GameObject.Find ("EmpAd6").GetComponent<Image> ().sprite = adactive;
			else
				GameObject.Find ("EmpAd6").GetComponent<Image> ().sprite = adnoactive;
		}
	}

	/// <summary>
	/// Sets Russian names, bonus descriptions and headings only for Russian, Belarusian or
	/// Ukrainian systems; otherwise the scene text stays.
	/// </summary>
	public void lang(){
		if ((Application.systemLanguage == SystemLanguage.Russian)||(Application.systemLanguage == SystemLanguage.Belarusian)||(Application.systemLanguage == SystemLanguage.Ukrainian)){
			GameObject.Find ("EmpName2").GetComponent<Text> ().text = "бухгалтер";
			GameObject.Find ("EmpBoost2").GetComponent<Text> ().text = "доход:  + 2%";
			GameObject.Find ("EmpName3").GetComponent<Text> ().text = "маркетолог";
			GameObject.Find ("EmpBoost3").GetComponent<Text> ().text = "доход от спонсора:  + 2%";
			GameObject.Find ("EmpName4").GetComponent<Text> ().text = "юрист";
			GameObject.Find ("EmpBoost4").GetComponent<Text> ().text = "стоисоть страны:  - 2%";
			GameObject.Find ("EmpName6").GetComponent<Text> ().text = "директор";
			GameObject.Find ("EmpBoost6").GetComponent<Text> ().text = "скорость поездов:  + 2%";
			GameObject.Find ("Employ").GetComponent<Text>().text = "сотрудники";
			GameObject.Find ("SkillsNav").GetComponent<Text>().text = "навыки";
		}
	}
}
