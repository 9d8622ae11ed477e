/*
 * Handles rewarded-ad events. Start initializes the AppLovin SDK and preloads a rewarded
 * interstitial. Callers store the reward with SetReward before an ad runs. When approval arrives,
 * onAppLovinEventReceived dispatches on the stored type and then clears it. Each reward method
 * changes World state, persists it through PlayerPrefs and refreshes UI objects found by name with
 * GameObject.Find, so those objects must exist in the scene when the event fires.
 */
using UnityEngine;

public class AppLovinListener : MonoBehaviour
{
    /// <summary>
    /// Static, so the reward set by any caller is shared by every listener instance. It is reset to
    /// None after each approval, so a later approval grants nothing until SetReward runs again.
    /// </summary>
    static RewardType RewardType;
    /// <summary>
    /// Only the two-argument SetReward changes this, so the one-argument overload leaves the
    /// previous number in place; MoneyReward ignores it.
    /// </summary>
    static int Number;
    void Start()
    {
        //initialization
        AppLovin.InitializeSdk();
        // Passes this object's name rather than a reference, so events are routed by name to
        // onAppLovinEventReceived.
        AppLovin.SetUnityAdListener(gameObject.name);
        AppLovin.LoadRewardedInterstitial();
    }

    public static void SetReward(RewardType rt)
    {
        RewardType = rt;
    }

    public static void SetReward(RewardType rt, int n)
    {
        RewardType = rt;
        Number = n;
    }

    private void onAppLovinEventReceived(string ev)
    {
        // Events are matched by substring; at most one branch below runs because RewardType holds
        // a single value.
        if (ev.Contains("REWARDAPPROVED"))
        {
            if (RewardType == RewardType.Money)
            {
                MoneyReward();
            }
            if (RewardType == RewardType.Employees)
            {
                EmployeesReward(Number);
            }
            if (RewardType == RewardType.Buildings)
            {
                BuildingsReward(Number);
            }
            if (RewardType == RewardType.Improves)
            {
                ImprovesReward(Number);
            }
            if (RewardType == RewardType.Upgrades)
            {
                UpgradesReward(Number);
            }
            RewardType = RewardType.None;
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            // Loads a new ad after one is hidden so the next reward request has one ready.
            AppLovin.LoadRewardedInterstitial();
        }
            


    }

    void MoneyReward()
    {
        var date = GameObject.Find("AdBut").GetComponent<FirstBot>().AdTime;
        // Grants an hour of income scaled by skill3 plus a flat 500; e.g. income 10 and skill3 5
        // give 10 × 3600 × 1.1 + 500 = 40100.
        World.money += World.Income() * 3600 * (1 + World.skill3 / 50.0f) + 500; //START Adding money from ad
        // The cooldown end, 30 minutes from now, is stored as six separate ints from second to
        // year, which any reader must reassemble with the same keys.
        date = System.DateTime.Now.AddMinutes(30); //adding cooldown after ad
        PlayerPrefs.SetInt("adsecond", date.Second);
        PlayerPrefs.SetInt("adminute", date.Minute);
        PlayerPrefs.SetInt("adhour", date.Hour);
        PlayerPrefs.SetInt("adday", date.Day);
        PlayerPrefs.SetInt("admonth", date.Month);
        PlayerPrefs.SetInt("adyear", date.Year);
        PlayerPrefs.Save();
        GameObject.Find("AdBut").GetComponent<FirstBot>().windowAd.SetActive(true);
        // Recomputes the grant formula for display, so this expression must stay identical to the
        // one above.
        GameObject.Find("AdCount").GetComponent<UnityEngine.UI.Text>().text = GameObject.Find("Camera").GetComponent<First>().pricetxt(World.Income() * 3600 * (1 + World.skill3 / 50.0f) + 500);
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            GameObject.Find("windowAdtxt").GetComponent<UnityEngine.UI.Text>().text = "получено:";

        }

    }

    /// <summary>
    /// Handles skills 2, 3, 4 and 6 only: it deducts the rounded price times World.k, read before
    /// the increment so it is the cost of the level being bought, then saves. Other numbers only
    /// refresh the UI.
    /// </summary>
    void EmployeesReward(int number)
    {
            if (number == 2)
            {
                World.money -= System.Math.Round(World.getEmpPrice2() * World.k);
                ++World.skill2;
                PlayerPrefs.SetInt("skill2", World.skill2);
                PlayerPrefs.Save();
            }
            else if (number == 3)
            {
                World.money -= System.Math.Round(World.getEmpPrice3() * World.k);
                ++World.skill3;
                PlayerPrefs.SetInt("skill3", World.skill3);
                PlayerPrefs.Save();

            }
            else if (number == 4)
            {
                World.money -= System.Math.Round(World.getEmpPrice4() * World.k);
                ++World.skill4;
                PlayerPrefs.SetInt("skill4", World.skill4);
                PlayerPrefs.Save();

            }
            else if (number == 6)
            {
                World.money -= System.Math.Round(World.getEmpPrice6() * World.k);
                ++World.skill6;
                PlayerPrefs.SetInt("skill6", World.skill6);
                PlayerPrefs.Save();
                GameObject.Find("Camera").GetComponent<TransportController>().ChangeDuration();

            }
            GameObject.Find("ScrollEmp").GetComponent<EmployeesUpdate>().sec();
            GameObject.Find("EmpBuy2").GetComponent<Employees>().updateInfo();
    }

    /// <summary>
    /// Same pattern for buildings 1 to 5 of World.count; SaveBuild writes all five counts, not only
    /// the changed one.
    /// </summary>
    void BuildingsReward(int number)
    {
        if (number == 1)
        {
            print("!!!!!!!!!!!!!");
            World.money -= System.Math.Round(World.count.getBuildPrice1() * World.k);
            ++World.count.Build1;
            World.count.SaveBuild();
        }
        else if (number == 2)
        {
            World.money -= System.Math.Round(World.count.getBuildPrice2() * World.k);
            ++World.count.Build2;
            World.count.SaveBuild();
        }
        else if (number == 3)
        {
            World.money -= System.Math.Round(World.count.getBuildPrice3() * World.k);
            ++World.count.Build3;
            World.count.SaveBuild();

        }
        else if (number == 4)
        {
            World.money -= System.Math.Round(World.count.getBuildPrice4() * World.k);
            ++World.count.Build4;
            World.count.SaveBuild();

        }
        else if (number == 5)
        {
            World.money -= System.Math.Round(World.count.getBuildPrice5() * World.k);
            ++World.count.Build5;
            World.count.SaveBuild();

        }
        GameObject.Find("BuildAd1").GetComponent<Building>().updateInfo();
        GameObject.Find("Builds").GetComponent<BuildingUpdate>().sec();

    }

    /// <summary>
    /// Same pattern for improvements 1 to 5; improvement 3 also makes every vehicle of the country
    /// recalculate its duration.
    /// </summary>
    void ImprovesReward(int number)
    {
        if (number == 1)
        {
            World.money -= System.Math.Round(World.count.getImprovePrice1() * World.k);
            ++World.count.Up1;
            World.count.SaveUp();
        }
        else if (number == 2)
        {
            World.money -= System.Math.Round(World.count.getImprovePrice2() * World.k);
            ++World.count.Up2;
            World.count.SaveUp();
        }
        else if (number == 3)
        {
            World.money -= System.Math.Round(World.count.getImprovePrice3() * World.k);
            ++World.count.Up3;
            World.count.SaveUp();
            World.count.ChangeDuration();
        }
        else if (number == 4)
        {
            World.money -= System.Math.Round(World.count.getImprovePrice4() * World.k);
            ++World.count.Up4;
            World.count.SaveUp();

        }
        else if (number == 5)
        {
            World.money -= System.Math.Round(World.count.getImprovePrice5() * World.k);
            ++World.count.Up5;
            World.count.SaveUp();

        }
        GameObject.Find("BuildAd1").GetComponent<Improve>().updateInfo();
        GameObject.Find("Improve").GetComponent<ImproveUpdate>().sec();

    }

    void UpgradesReward(int number)
    {
        // Unlike the other purchases this price is not rounded. It is read before the increment
        // from slot (World.pl - 1) * 5 + number, the same slot getPlusPrice uses; e.g. pl 2 and
        // number 3 target pluses[8].
        World.money -= World.count.getPlusPrice(number) * World.k;
        ++World.count.pluses[(World.pl - 1) * 5 + number];
        World.count.SavePlus();
        GameObject.Find("Plus").GetComponent<Plus>().updateInfo();
        GameObject.Find("Plus").GetComponent<PlusUpdate>().sec();
    }
}
