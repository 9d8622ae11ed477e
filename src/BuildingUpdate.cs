/*
 * Keeps the buildings panel's buy and ad buttons in step with the player's money and unlock
 * levels, refreshing once a second, and localizes the panel's labels once at start. Start
 * schedules sec to repeat every second and calls lang. sec does nothing while Build is inactive in
 * the hierarchy. Otherwise it refreshes the money text and, for each of five buildings, picks the
 * active or inactive sprite for its BuildBuyN and BuildAdN images. Every lookup goes through
 * GameObject.Find("Builds") and the Scroll View/Viewport/ContentNA/BuildN child path, so those
 * names and that nesting must stay as they are in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingUpdate : MonoBehaviour
{
    /// <summary>
    /// Shown on a BuildBuyN image when money covers that building's price and its level gate is
    /// met; buynoactive is used in every other case.
    /// </summary>
    public Sprite buyactive;
    public Sprite buynoactive;
    /// <summary>
    /// Same on/off pair for the BuildAdN images, chosen against the price multiplied by World.k
    /// instead of the plain price.
    /// </summary>
    public Sprite adactive;
    public Sprite adnoactive;

    /// <summary>
    /// Root whose activeInHierarchy state gates every refresh in sec; it is assigned in the
    /// Inspector, not looked up by name like the rest.
    /// </summary>
    public GameObject Build;
    void Start()
    {
        // The method is named by string, so renaming sec silently stops the schedule; the zero
        // delay makes the first refresh come without waiting a second.
        InvokeRepeating("sec", 0f, 1f);
        // lang runs only here, so labels are set once per Start and change only for the languages
        // it checks.
        lang();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void sec()
    {
        // While the panel is hidden no sprites are touched, so after it opens they can lag by up
        // to one second until the next tick.
        if (Build.activeInHierarchy)
        {
        // World.getMoney turns the numeric money into display text; it is written on every tick,
        // whatever the building states are.
        GameObject.Find("MoneyText").GetComponent<Text>().text = World.getMoney(World.money);
            
        //Build1
        if (World.money >= World.count.getBuildPrice1())
        {
            // Building 1 has no level gate, and the test is >=, so money exactly equal to the
            // price already lights the buy button, e.g. money 500 and price 500 gives buyactive.
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildBuy1").GetComponent<Image>().sprite = buyactive;
        }
        else
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildBuy1").GetComponent<Image>().sprite = buynoactive;
        }

        // The ad button needs the price scaled by World.k, e.g. price 200 with World.k at 3 needs
        // money 600, so at money 500 buy is lit while ad stays inactive.
        if (World.money >= World.count.getBuildPrice1() * World.k)
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildAd1").GetComponent<Image>().sprite = adactive;
        }
        else
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildAd1").GetComponent<Image>().sprite = adnoactive;
        }

        //Build2
        if (World.money >= World.count.getBuildPrice2() && World.count.Taxi.Lvl >= 5)
        {
            // Building 2 also needs Taxi at level 5 or more; with Taxi at level 4 both of its
            // buttons take the else branch whatever the money is.
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBuy2").GetComponent<Image>().sprite = buyactive;
        }
        else
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBuy2").GetComponent<Image>().sprite = buynoactive;
        }

        if (World.money >= World.count.getBuildPrice2() * World.k && World.count.Taxi.Lvl >= 5)
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildAd2").GetComponent<Image>().sprite = adactive;
        }
        else
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildAd2").GetComponent<Image>().sprite = adnoactive;
        }

        //Build3
        if (World.money >= World.count.getBuildPrice3() && World.count.Prokat.Lvl >= 10)
        {
            // Buildings 3 and 4 repeat the same pattern, gated on Prokat and Troll reaching level
            // 10 respectively.
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBuy3").GetComponent<Image>().sprite = buyactive;
        }
        else
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBuy3").GetComponent<Image>().sprite = buynoactive;
        }

        if (World.money >= World.count.getBuildPrice3() * World.k && World.count.Prokat.Lvl >= 10)
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildAd3").GetComponent<Image>().sprite = adactive;
        }
        else
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildAd3").GetComponent<Image>().sprite = adnoactive;
        }

        //Build4
        if (World.money >= World.count.getBuildPrice4() && World.count.Troll.Lvl >= 10)
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBuy4").GetComponent<Image>().sprite = buyactive;
        }
        else
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBuy4").GetComponent<Image>().sprite = buynoactive;
        }

        if (World.money >= World.count.getBuildPrice4() * World.k && World.count.Troll.Lvl >= 10)
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildAd4").GetComponent<Image>().sprite = adactive;
        }
        else
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildAd4").GetComponent<Image>().sprite = adnoactive;
        }

        //Build5
        if (World.money >= World.count.getBuildPrice5() && World.count.Bus.Lvl >= 10 && World.count.Microbus.Lvl >= 10)
        {
            // Building 5 needs both Bus and Microbus at level 10 or more; either one at level 9
            // keeps both of its buttons inactive.
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBuy5").GetComponent<Image>().sprite = buyactive;
        }
        else
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBuy5").GetComponent<Image>().sprite = buynoactive;
        }

        if (World.money >= World.count.getBuildPrice5() * World.k && World.count.Bus.Lvl >= 10 && World.count.Microbus.Lvl >= 10)
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildAd5").GetComponent<Image>().sprite = adactive;
        }
        else
        {
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildAd5").GetComponent<Image>().sprite = adnoactive;
        }

        
        }
    }

    /// <summary>
    /// Writes Russian texts only when the system language is Russian, Belarusian or Ukrainian; for
    /// any other language the texts already set on the Text components stay unchanged. Only
    /// building 1 gets a boost line here.
    /// </summary>
    public void lang()
    {
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            // The three tab labels sit under ImageB, outside the scroll path used for the building
            // rows.
            GameObject.Find("Builds").transform.Find("ImageB").transform.Find("builtxt").GetComponent<Text>().text = "здания";
            GameObject.Find("Builds").transform.Find("ImageB").transform.Find("transtxt").GetComponent<Text>().text = "транспорт";
            GameObject.Find("Builds").transform.Find("ImageB").transform.Find("imprtxt").GetComponent<Text>().text = "улучшения";
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildName1").GetComponent<Text>().text = "депо";
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildBoost1").GetComponent<Text>().text = "доход трамваев:  + 5%";
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildName2").GetComponent<Text>().text = "перрон";
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildName3").GetComponent<Text>().text = "метрополитен";
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildName4").GetComponent<Text>().text = "ж/д вокзал";
            GameObject.Find("Builds").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildName5").GetComponent<Text>().text = "терминал";
        }
    }
}
