using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main screen's bottom buttons and the ad reward window; the same script sits on each and the
/// GameObject name picks the action, as in BotButton.
/// </summary>
public class FirstBot : MonoBehaviour
{
    /// <summary>
    /// When the money ad may be shown again; AppLovinListener saves it in the ad prefs.
    /// </summary>
    public DateTime AdTime;
    public GameObject windowAd, MapBottom, FirstBottom, Fon;
    public Text top;

    void OnMouseUpAsButton()
    {
        First first = GameObject.Find("Camera").GetComponent<First>();
        switch (gameObject.name)
        {
            case "Mapbut":
                // Opens the map on South America, as but2 does.
                Fon.SetActive(false);
                FirstBottom.SetActive(false);
                MapBottom.SetActive(true);
                first.SA.SetActive(true);
                World.mat = "South America";
                top.text = World.mat;
                GameObject.Find("but2").GetComponent<BotButton>().provbut();
                GameObject.Find("but2").GetComponent<Image>().sprite = GameObject.Find("but2").GetComponent<BotButton>().SA3;
                // First run: the tutorial goes on to the map step, which MapAmerica reads as help 1.
                if (first.Help.activeInHierarchy)
                {
                    first.Help.SetActive(false);
                    first.HelpMap.SetActive(true);
                    first.help = 1;
                    PlayerPrefs.SetInt("help", first.help);
                    first.hcor();
                }
                break;
            case "AdBut":
                if (PlayerPrefs.HasKey("adyear"))
                {
                    AdTime = new DateTime(PlayerPrefs.GetInt("adyear"), PlayerPrefs.GetInt("admonth"), PlayerPrefs.GetInt("adday"),
                        PlayerPrefs.GetInt("adhour"), PlayerPrefs.GetInt("adminute"), PlayerPrefs.GetInt("adsecond"));
                }
                if (DateTime.Now >= AdTime && AppLovin.IsIncentInterstitialReady())
                {
                    AppLovinListener.SetReward(RewardType.Money);
                    AppLovin.ShowRewardedInterstitial();
                }
                break;
            case "Buybut":
                first.Buy.SetActive(!first.Buy.activeSelf);
                if (first.Buy.activeSelf) GameObject.Find("EmpBuy1").GetComponent<Buy>().upd();
                break;
            case "AdOk":
                windowAd.SetActive(false);
                break;
        }
    }
}
