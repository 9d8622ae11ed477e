/*
 * Shows and sells employee upgrades for the World skills 2, 3, 4 and 6. A click, switched on the
 * button's GameObject name, either pays the World price, raises and saves the level and refreshes
 * labels, or checks price times World.k and hands the reward to an AppLovin rewarded interstitial.
 * After each paid upgrade it calls EmployeesUpdate.sec on ScrollEmp so sprites follow at once.
 * Skills 2 and 4 stop at 20, where their controls are blanked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Employees : MonoBehaviour
{
	/// <summary>
	/// Level, price and ad-price labels; this code writes only those numbered 2, 3, 4 and 6.
	/// </summary>
	public Text t1, t2, t3, t4, t5, t6;
	public Text price1, price2, price3, price4, price5, price6;
	public Text ad1, ad2, ad3, ad4, ad5, ad6;

	void Start()
	{
		updateInfo ();
	}

	void Update () {
	}

	/// <summary>
	/// Writes the level, the price and the ad price (price times World.k) for each skill. At level
	/// 20 or more, skills 2 and 4 show MAX, clear both prices and set their buy and ad images fully
	/// transparent.
	/// </summary>
	public void updateInfo ()
	{
		t2.text = System.Convert.ToString (World.skill2);
		t3.text = System.Convert.ToString (World.skill3);
		t4.text = System.Convert.ToString (World.skill4);
		t6.text = System.Convert.ToString (World.skill6);

		price2.text = World.count.pricetxt (World.getEmpPrice2());
		price3.text = World.count.pricetxt (World.getEmpPrice3());
		price4.text = World.count.pricetxt (World.getEmpPrice4());
		price6.text = World.count.pricetxt (World.getEmpPrice6());

		ad2.text = World.count.pricetxt (World.getEmpPrice2()*World.k);
		ad3.text = World.count.pricetxt (World.getEmpPrice3()*World.k);
		ad4.text = World.count.pricetxt (World.getEmpPrice4()*World.k);
		ad6.text = World.count.pricetxt (World.getEmpPrice6()*World.k);
		if (World.skill2 >= 20){
			t2.text = "MAX";
			price2.text = "";
			ad2.text = "";
			GameObject.Find ("EmpBuy2").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
			GameObject.Find ("EmpAd2").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
		}
		if (World.skill4 >= 20){
			t4.text = "MAX";
			price4.text = "";
			ad4.text = "";
			GameObject.Find ("EmpBuy4").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
			GameObject.Find ("EmpAd4").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
		}
	}

	void OnMouseUpAsButton ()
	{
			switch (gameObject.name) {
			case "EmpBuy2":
				// The price is read and deducted before the level rises. The labels afterwards
				// show what getEmpPrice2 returns for the new level, with the ad price rounded.
				if (World.money >= World.getEmpPrice2() && World.skill2<20) {
					if (World.sound == 1)
						GameObject.Find ("TopText").GetComponent<AudioSource> ().Play ();
					gameObject.GetComponent<Animation> ().Play ();
					World.money -= World.getEmpPrice2();
					World.skill2++;
					// Saved immediately so the new level persists in PlayerPrefs.
					PlayerPrefs.SetInt ("skill2", World.skill2);
					PlayerPrefs.Save ();
					t2.text=System.Convert.ToString(World.skill2);
					price2.text = World.count.pricetxt (World.getEmpPrice2());
					ad2.text = World.count.pricetxt(System.Math.Round(World.getEmpPrice2()*World.k));
					// Refreshes sprites now instead of waiting up to a second for the repeating
					// refresh.
					GameObject.Find ("ScrollEmp").GetComponent<EmployeesUpdate> ().sec ();
					// Reaching 20 applies the same MAX display as updateInfo.
					if (World.skill2 >= 20){
						t2.text = "MAX";
						price2.text = "";
						ad2.text = "";
						GameObject.Find ("EmpBuy2").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
						GameObject.Find ("EmpAd2").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
					}
				}
					break;
				case "EmpAd2":
					// Nothing is paid here. If an ad is ready, the reward type and skill number go
					// to AppLovinListener before it is shown; otherwise only the animation plays.
					if (World.money >=World.getEmpPrice2()*World.k && World.skill2<20) {
						gameObject.GetComponent<Animation>().Play();
						if(AppLovin.IsIncentInterstitialReady ()) {
							AppLovinListener.SetReward(RewardType.Employees, 2);
							AppLovin.ShowRewardedInterstitial();
						}
					}
					break;
				case "EmpBuy3":
					// Unlike skills 2 and 4, this branch and its ad branch check only money, with
					// no level limit.
					if (World.money >= World.getEmpPrice3()) {
						if (World.sound == 1)
							GameObject.Find ("TopText").GetComponent<AudioSource> ().Play ();
						gameObject.GetComponent<Animation> ().Play ();
						World.money -= World.getEmpPrice3();
						World.skill3++;
						PlayerPrefs.SetInt ("skill3", World.skill3);
						PlayerPrefs.Save ();
						t3.text=System.Convert.ToString(World.skill3);
						price3.text = World.count.pricetxt (World.getEmpPrice3());
						ad3.text = World.count.pricetxt(System.Math.Round(World.getEmpPrice3()*World.k));
						GameObject.Find ("ScrollEmp").GetComponent<EmployeesUpdate> ().sec ();
					}
					break;
				case "EmpAd3":
					if (World.money >= World.getEmpPrice3()*World.k) {
						gameObject.GetComponent<Animation> ().Play ();
						if(AppLovin.IsIncentInterstitialReady ()) {
							AppLovinListener.SetReward(RewardType.Employees, 3);
							AppLovin.ShowRewardedInterstitial();
						}
					}
					break;
				case "EmpBuy4":
					if (World.money >= World.getEmpPrice4() && World.skill4<20) {
						if (World.sound == 1)
							GameObject.Find ("TopText").GetComponent<AudioSource> ().Play ();
						gameObject.GetComponent<Animation> ().Play ();
						World.money -= World.getEmpPrice4();
						World.skill4++;
						PlayerPrefs.SetInt ("skill4", World.skill4);
						PlayerPrefs.Save ();
						t4.text=System.Convert.ToString(World.skill4);
						price4.text = World.count.pricetxt (World.getEmpPrice4());
						ad4.text = World.count.pricetxt(System.Math.Round(World.getEmpPrice4()*World.k));
						GameObject.Find ("ScrollEmp").GetComponent<EmployeesUpdate> ().sec ();
						if (World.skill4 >= 20){
							t4.text = "MAX";
							price4.text = "";
							ad4.text = "";
							GameObject.Find ("EmpBuy4").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
							GameObject.Find ("EmpAd4").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
						}
					}
					break;
				case "EmpAd4":
					if (World.money >=World.getEmpPrice4()*World.k && World.skill4<20) {
						gameObject.GetComponent<Animation>().Play();
						if(AppLovin.IsIncentInterstitialReady ()) {
							AppLovinListener.SetReward(RewardType.Employees, 4);
							AppLovin.ShowRewardedInterstitial();
						}
					}
					break;
				case "EmpBuy6":
					if (World.money >= World.getEmpPrice6()) {
						if (World.sound == 1)
							GameObject.Find ("TopText").GetComponent<AudioSource> ().Play ();
						gameObject.GetComponent<Animation> ().Play ();
						World.money -= World.getEmpPrice6();
						World.skill6++;
						PlayerPrefs.SetInt ("skill6", World.skill6);
						PlayerPrefs.Save ();
						// Skill 6 also has TransportController recompute durations after the level
						// changes.
						GameObject.Find ("Camera").GetComponent<TransportController> ().ChangeDuration ();
						t6.text=System.Convert.ToString(World.skill6);
						price6.text = World.count.pricetxt (World.getEmpPrice6());
						ad6.text = World.count.pricetxt(System.Math.Round(World.getEmpPrice6()*World.k));
						GameObject.Find ("ScrollEmp").GetComponent<EmployeesUpdate> ().sec ();
					}
					break;
				case "EmpAd6":
					if (World.money >=World.getEmpPrice6()*World.k) {
						gameObject.GetComponent<Animation>().Play();
						if(AppLovin.IsIncentInterstitialReady ()) {
							AppLovinListener.SetReward(RewardType.Employees, 6);
							AppLovin.ShowRewardedInterstitial();
						}
					}
					break;
			}
	}
}
