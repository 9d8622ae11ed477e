/*
 * Runs the shop panel for five building types, using the shared money, sound, k and count values
 * that come in through the static import of World. updateInfo fills each row with the owned count,
 * the price and the ad price, and colours each building's unlock line black or red depending on
 * the required vehicle levels. The same component sits on several buttons, and OnMouseUpAsButton
 * tells them apart by GameObject name. A buy button checks funds and the unlock rule, deducts
 * money, increments and saves the count, refreshes its own row, then calls BuildingUpdate.sec. An
 * ad button only asks for a rewarded interstitial when one is ready.
 */
using UnityEngine;
using UnityEngine.UI;
using static World;

public class Building : MonoBehaviour
{
    /// <summary>
    /// Owned-count labels, where tN shows count.BuildN. These and the price and ad labels are
    /// assigned in the Inspector; updateInfo dereferences all fifteen, so any one left unassigned
    /// throws a NullReferenceException there.
    /// </summary>
    public Text t1,t2,t3,t4,t5;
    /// <summary>
    /// Labels for the plain purchase price of building N, formatted by count.pricetxt.
    /// </summary>
    public Text price1, price2, price3, price4, price5;
    /// <summary>
    /// Labels for the ad price of building N, which is the purchase price multiplied by k.
    /// </summary>
    public Text ad1, ad2, ad3, ad4, ad5;

    // Use this for initialization
    void Start()
    {
        // Start runs once before the first frame, so the labels show saved state as soon as the
        // panel exists.
        updateInfo();
    }

    // Update is called once per frame
    void Update()
    {
	}

    /// <summary>
    /// Rebuilds all five rows from scratch and is public so other code can call it. Buy clicks do
    /// not call it; they refresh only their own row.
    /// </summary>
    public void updateInfo()
    {
        // Convert.ToString gives the plain count, so owning 3 of building 1 shows "3".
        t1.text = System.Convert.ToString(count.Build1);
        t2.text = System.Convert.ToString(count.Build2);
        t3.text = System.Convert.ToString(count.Build3);
        t4.text = System.Convert.ToString(count.Build4);
        t5.text = System.Convert.ToString(count.Build5);

        price1.text = count.pricetxt(count.getBuildPrice1());
		price2.text = count.pricetxt(count.getBuildPrice2());
		price3.text = count.pricetxt(count.getBuildPrice3());
		price4.text = count.pricetxt(count.getBuildPrice4());
		price5.text = count.pricetxt(count.getBuildPrice5());

		// The ad column shows the price scaled by k; here the product is passed straight to
		// pricetxt, while the click handlers round it with Math.Round first, so the two displays
		// can differ when the product has a fraction.
		ad1.text = count.pricetxt(count.getBuildPrice1() * k);
		ad2.text = count.pricetxt(count.getBuildPrice2() * k);
		ad3.text = count.pricetxt(count.getBuildPrice3() * k);
		ad4.text = count.pricetxt(count.getBuildPrice4() * k);
		ad5.text = count.pricetxt(count.getBuildPrice5() * k);

		// Unlock rules: building 2 needs Taxi.Lvl of at least 5, building 3 needs Prokat.Lvl of at
		// least 10, building 4 needs Troll.Lvl of at least 10, and building 5 needs both Bus.Lvl
		// and Microbus.Lvl of at least 10. Building 1 has no rule. The same conditions gate the
		// buy and ad cases in OnMouseUpAsButton, so change both places together. For example,
		// Taxi.Lvl 4 makes the building 2 line red.
		if (count.Taxi.Lvl >= 5) {
            // Each line repeats the full path Builds/Scroll
            // View/Viewport/ContentNA/Build2/BuildBoost2. GameObject.Find only returns active
            // objects, so if Builds is inactive the lookup returns null and this throws.
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBoost2").GetComponent<Text>().color = Color.black;
            // The English text is written first and overwritten below for Russian, Ukrainian or
            // Belarusian system languages. The colour is set the same way whatever the language.
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBoost2").GetComponent<Text>().text = "electric train revenue: + 5%";
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBoost2").GetComponent<Text>().text= "доход от электропоездов:  + 5%";
            }
        } else {
            // Red plus a "Required" text marks the locked state; the buy and ad handlers refuse
            // building 2 in this state.
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBoost2").GetComponent<Text>().color = Color.red;
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBoost2").GetComponent<Text>().text = "Required: 5 trams";
            if (Application.systemLanguage == SystemLanguage.Russian ||Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBoost2").GetComponent<Text>().text = "Требуется: 5 трамваем";
            }
        }
        // Building 3's line depends on Prokat.Lvl reaching 10; Prokat.Lvl 9 still shows red.
        if (count.Prokat.Lvl >= 10) {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBoost3").GetComponent<Text>().color = Color.black;
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBoost3").GetComponent<Text>().text = "metro revenue: + 5%";
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBoost3").GetComponent<Text>().text = "доход метро:  + 5%";
            }
        } else {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBoost3").GetComponent<Text>().color = Color.red;
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBoost3").GetComponent<Text>().text = "Required: 10 electric trains";
            if (Application.systemLanguage == SystemLanguage.Russian ||Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBoost3").GetComponent<Text>().text = "Требуется: 10 электропоездов";
            }

        }
        // Building 4 unlocks at Troll.Lvl 10 or more.
        if (count.Troll.Lvl >= 10) {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBoost4").GetComponent<Text>().color = Color.black;
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBoost4").GetComponent<Text>().text = "passenger and freight trains revenue: + 5%";
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBoost4").GetComponent<Text>().text = "доход пассажирских и грузовых поездов:  + 5%";
            }
        } else {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBoost4").GetComponent<Text>().color = Color.red;
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBoost4").GetComponent<Text>().text = "Required: 10 metro trains";
            if (Application.systemLanguage == SystemLanguage.Russian ||Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBoost4").GetComponent<Text>().text = "Требуется: 10 составов метро";
            }

        }
        // Both levels must reach 10. Bus.Lvl 12 with Microbus.Lvl 9 still gives the red locked
        // text.
        if (count.Bus.Lvl >= 10 && count.Microbus.Lvl >= 10) {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBoost5").GetComponent<Text>().color = Color.black;
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBoost5").GetComponent<Text>().text = "monorail revenue: + 5%";
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBoost5").GetComponent<Text>().text = "доход монорельсов:  + 5%";
            }
        } else {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBoost5").GetComponent<Text>().color = Color.red;
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBoost5").GetComponent<Text>().text = "Required: 10 passenger and freight trains";
            if (Application.systemLanguage == SystemLanguage.Russian ||Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBoost5").GetComponent<Text>().text = "Требуется: 10 пассажирских и грузовых поездов";
            }
        }
    }

    /// <summary>
    /// Unity calls this when the mouse is released over the same collider it was pressed on, so
    /// each button object needs a Collider.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        // The cases match exact object names, so renaming a button in the scene silently sends it
        // to the default case.
        switch (gameObject.name)
        {
            case "BuildBuy1":
                // The comparison is >=, so money exactly equal to the price is enough and leaves
                // zero.
                if (money >= count.getBuildPrice1())
                {
					// The click sound plays only when sound equals 1; any other value buys
					// silently.
					if (sound == 1) {
						GameObject.Find("TopText").GetComponent<AudioSource>().Play();
					}
					gameObject.GetComponent<Animation>().Play();
                    // Money is taken before the count is incremented, so the price charged is the
                    // one shown before the click.
                    money -= count.getBuildPrice1();
                    count.Build1++;
                    // The new count is saved right after the increment, before any label is
                    // touched.
                    count.SaveBuild();
					t1.text = System.Convert.ToString(count.Build1);
					// getBuildPrice1 is read again after the increment, so the label shows
					// whatever it returns for the new count.
					price1.text = count.pricetxt(count.getBuildPrice1());
					ad1.text = count.pricetxt(System.Math.Round(count.getBuildPrice1()*k));
					// The scene object named Builds must carry a BuildingUpdate component,
					// otherwise GetComponent returns null and this call throws.
					GameObject.Find("Builds").GetComponent<BuildingUpdate>().sec();
				}
                break;
            // The ad path checks money against price times k but deducts nothing and changes no
            // count here. For example, with a price of 100 and k of 2, at least 200 is needed.
            case "BuildAd1":
                if (money >= count.getBuildPrice1()*k)
                {
					gameObject.GetComponent<Animation>().Play();
					// If no rewarded interstitial is ready, the click only plays the animation.
					// SetReward is called before ShowRewardedInterstitial so the listener has the
					// building index set when the ad is shown.
					if (AppLovin.IsIncentInterstitialReady()){
						AppLovinListener.SetReward(RewardType.Buildings, 1);
	                    AppLovin.ShowRewardedInterstitial();
					}
				}
				break;
            case "BuildBuy2":
                // Funds and the Taxi level are both required, matching the red or black state set
                // in updateInfo.
                if (money >= count.getBuildPrice2() && count.Taxi.Lvl >= 5)
                {
					if (sound == 1) {
						GameObject.Find("TopText").GetComponent<AudioSource>().Play();
					}
					gameObject.GetComponent<Animation>().Play();
					money -= count.getBuildPrice2();
                    count.Build2++;
                    count.SaveBuild();
					t2.text = System.Convert.ToString(count.Build2);
					price2.text = count.pricetxt(count.getBuildPrice2());
					// Math.Round on the scaled price gives a whole number before formatting.
					ad2.text = count.pricetxt(System.Math.Round(count.getBuildPrice2()*k));
					GameObject.Find("Builds").GetComponent<BuildingUpdate>().sec();
				}
                break;
            case "BuildAd2":
                // The same Taxi gate as the buy case, so a locked building can't be reached
                // through the ad button either.
                if (money >= count.getBuildPrice2() *k && count.Taxi.Lvl >= 5)
                {
					gameObject.GetComponent<Animation>().Play();
					if (AppLovin.IsIncentInterstitialReady())
					{
						// The building index passed as the reward is 2 and must match this case's
						// building.
						AppLovinListener.SetReward(RewardType.Buildings, 2);
						AppLovin.ShowRewardedInterstitial();
					}
				}
                break;
            case "BuildBuy3":
                // The Prokat level gate here mirrors the building 3 check in updateInfo.
                if (money >= count.getBuildPrice3() && count.Prokat.Lvl >= 10)
				{
					if (sound == 1) {
						GameObject.Find("TopText").GetComponent<AudioSource>().Play();
					}
					gameObject.GetComponent<Animation>().Play();
					money -= count.getBuildPrice3();
                    count.Build3++;
                    count.SaveBuild();
					t3.text = System.Convert.ToString(count.Build3);
					price3.text = count.pricetxt(count.getBuildPrice3());
					ad3.text = count.pricetxt(System.Math.Round(count.getBuildPrice3() * k));
					GameObject.Find("Builds").GetComponent<BuildingUpdate>().sec();
				}
				break;
            case "BuildAd3":
                // Requires price times k in money and Prokat.Lvl of at least 10, as the buy case
                // does.
                if (money >= count.getBuildPrice3() * k && count.Prokat.Lvl >= 10)
                {
					gameObject.GetComponent<Animation>().Play();
					if (AppLovin.IsIncentInterstitialReady())
					{
						AppLovinListener.SetReward(RewardType.Buildings, 3);
						AppLovin.ShowRewardedInterstitial();
					}
				}
                break;
			case "BuildBuy4":
                // The Troll level gate mirrors building 4 in updateInfo.
                if (money >= count.getBuildPrice4() && count.Troll.Lvl >= 10)
				{
					if (sound == 1) {
						GameObject.Find("TopText").GetComponent<AudioSource>().Play();
					}
					gameObject.GetComponent<Animation>().Play();
					money -= count.getBuildPrice4();
                    count.Build4++;
                    count.SaveBuild();
					t4.text = System.Convert.ToString(count.Build4);
					price4.text = count.pricetxt(count.getBuildPrice4());
					ad4.text = count.pricetxt(System.Math.Round(count.getBuildPrice4() * k));
					GameObject.Find("Builds").GetComponent<BuildingUpdate>().sec();
				}
				break;
            case "BuildAd4":
                // Same Troll gate as the buy case, scaled by k.
                if (money >= count.getBuildPrice4() * k && count.Troll.Lvl >= 10)
                {
					gameObject.GetComponent<Animation>().Play();
					if (AppLovin.IsIncentInterstitialReady())
					{
						AppLovinListener.SetReward(RewardType.Buildings, 4);
						AppLovin.ShowRewardedInterstitial();
					}
				}
                break;
            case "BuildBuy5":
                // All three conditions must hold: funds, Bus.Lvl of at least 10 and Microbus.Lvl
                // of at least 10.
                if (money >= count.getBuildPrice5() && count.Bus.Lvl >= 10 && count.Microbus.Lvl >= 10)
				{
					if (sound == 1) {
						GameObject.Find("TopText").GetComponent<AudioSource>().Play();
					}
					gameObject.GetComponent<Animation>().Play();
					money -= count.getBuildPrice5();
                    count.Build5++;
                    count.SaveBuild();
					t5.text = System.Convert.ToString(count.Build5);
					price5.text = count.pricetxt(count.getBuildPrice5());
					ad5.text = count.pricetxt(System.Math.Round(count.getBuildPrice5() * k));
					GameObject.Find("Builds").GetComponent<BuildingUpdate>().sec();
				}
				break;
            case "BuildAd5":
                // The ad check for building 5 repeats the double vehicle-level rule.
                if (money >= count.getBuildPrice5() * k && count.Bus.Lvl >= 10 && count.Microbus.Lvl >= 10)
                {
					gameObject.GetComponent<Animation>().Play();
					if (AppLovin.IsIncentInterstitialReady())
					{
						// The reward index 5 ties this ad to building 5.
						AppLovinListener.SetReward(RewardType.Buildings, 5);
						AppLovin.ShowRewardedInterstitial();
					}
				}
                break;
			// Objects with any other name ignore the click.
			default:
				break;
		}
    }
}
