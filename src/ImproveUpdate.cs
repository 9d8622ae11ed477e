/*
 * Keeps the improvements panel in step with the player's money. Once a second, and whenever
 * Navigate switches to this panel, sec rewrites the money label and swaps the sprite on each of
 * five rows' BuildBuy and BuildAd images between an active and an inactive look. It reads
 * World.money, the five World.count.getImprovePriceN values and, for rows 3 to 5, the Up3 to Up5
 * counters. lang writes Russian labels when the system language is Russian, Belarusian or
 * Ukrainian; it runs at Start and again from Navigate after the panel slides in.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImproveUpdate : MonoBehaviour
{
    /// <summary>
    /// Goes on a BuildBuy image when money covers that row's full price and, for rows 3 to 5, its
    /// counter is below 20; buynoactive is used otherwise.
    /// </summary>
    public Sprite buyactive;
    public Sprite buynoactive;
    /// <summary>
    /// Goes on a BuildAd image when money reaches k times the row's price, under the same counter
    /// cap; adnoactive is used otherwise.
    /// </summary>
    public Sprite adactive;
    public Sprite adnoactive;

    /// <summary>
    /// Only its activeInHierarchy is read, as the gate in sec; the UI lookups themselves go through
    /// GameObject.Find("Improve").
    /// </summary>
    public GameObject Improve;
    // Start is called before the first frame update
    void Start()
    {
        
        // Runs sec at once (delay 0) and then every second, whether or not the panel is visible;
        // the guard inside sec makes the hidden case do nothing.
        InvokeRepeating("sec", 0, 1);
        // Applies the labels once at startup; Navigate calls lang again after each slide into this
        // panel.
        lang();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Fraction of a row's price at which its BuildAd image turns active: with a price of 1000,
    /// money of 700 already lights BuildAd while BuildBuy still needs 1000.
    /// </summary>
    float k = 0.7f;

    /// <summary>
    /// Every image is found by its full name path on each call, so the scene must keep
    /// Improve/Scroll View/Viewport/ContentNA/BuildN/BuildBuyN and BuildAdN; a renamed or missing
    /// child leaves Find with null and the following GetComponent call throws.
    /// </summary>
    public void sec()
    {
        // GameObject.Find only sees active objects, so the Improve lookups below can succeed only
        // while this panel is shown; the check also skips all the work while it is hidden.
        if (Improve.activeInHierarchy)
        {
            // MoneyText is looked up across the whole scene, not under Improve, and gets
            // World.getMoney's result for the current World.money.
            GameObject.Find("MoneyText").GetComponent<Text>().text = World.getMoney(World.money);
            
       
            // Rows 1 and 2 have no level cap; their images depend on money alone.
            if (World.money >= World.count.getImprovePrice1())
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildBuy1").GetComponent<Image>().sprite = buyactive;
            }
            else
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildBuy1").GetComponent<Image>().sprite = buynoactive;
            }
            // Same price scaled by k, so the BuildAd image can be active while BuildBuy of the
            // same row is still inactive.
            if (World.money >= World.count.getImprovePrice1()*k )
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildAd1").GetComponent<Image>().sprite = adactive;
            }
            else
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildAd1").GetComponent<Image>().sprite = adnoactive;
            }
            if (World.money >= World.count.getImprovePrice2())
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBuy2").GetComponent<Image>().sprite = buyactive;
            }
            else
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBuy2").GetComponent<Image>().sprite = buynoactive;
            }
            if (World.money >= World.count.getImprovePrice2()*k )
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildAd2").GetComponent<Image>().sprite = adactive;
            }
            else
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildAd2").GetComponent<Image>().sprite = adnoactive;
            }
            // From row 3 on, a counter of 20 or more keeps both images inactive however much money
            // there is: with Up3 = 20 and ample money the row still shows buynoactive and
            // adnoactive.
            if (World.money >= World.count.getImprovePrice3() && World.count.Up3<20)
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBuy3").GetComponent<Image>().sprite = buyactive;
            }
            else
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBuy3").GetComponent<Image>().sprite = buynoactive;
            }
            if (World.money >= World.count.getImprovePrice3()*k && World.count.Up3 < 20)
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildAd3").GetComponent<Image>().sprite = adactive;
            }
            else
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildAd3").GetComponent<Image>().sprite = adnoactive;
            }
            // Same rule as row 3, with the cap checked against Up4.
            if (World.money >= World.count.getImprovePrice4() && World.count.Up4<20)
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBuy4").GetComponent<Image>().sprite = buyactive;
            }
            else
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBuy4").GetComponent<Image>().sprite = buynoactive;
            }
            if (World.money >= World.count.getImprovePrice4()*k && World.count.Up4 < 20)
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildAd4").GetComponent<Image>().sprite = adactive;
            }
            else
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildAd4").GetComponent<Image>().sprite = adnoactive;
            }
            // Same rule again, with the cap checked against Up5.
            if (World.money >= World.count.getImprovePrice5() && World.count.Up5 < 20)
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBuy5").GetComponent<Image>().sprite = buyactive;
            }
            else
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBuy5").GetComponent<Image>().sprite = buynoactive;
            }
            if (World.money >= World.count.getImprovePrice5()*k && World.count.Up5 < 20)
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildAd5").GetComponent<Image>().sprite = adactive;
            }
            else
            {
                GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildAd5").GetComponent<Image>().sprite = adnoactive;
            }
        }

    }
    /// <summary>
    /// Overwrites the three tab captions and the five rows' names and effect lines with Russian
    /// text. On any other system language it returns without touching the texts, so whatever the
    /// scene already holds stays. Like sec, it needs Improve active to be found.
    /// </summary>
    public void lang()
    {
        // Russian, Belarusian and Ukrainian all receive the same Russian text; no other language
        // has a branch.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {

            // The tab captions live under ImageI, which Navigate activates before sliding to this
            // panel.
            GameObject.Find("Improve").transform.Find("ImageI").transform.Find("builtxt").GetComponent<Text>().text = "здания";
            GameObject.Find("Improve").transform.Find("ImageI").transform.Find("transtxt").GetComponent<Text>().text = "транспорт";
            GameObject.Find("Improve").transform.Find("ImageI").transform.Find("imprtxt").GetComponent<Text>().text = "улучшения";

            // Each row gets a name and an effect line; the percentages written here are display
            // text only and are not read by sec or by any price check in this file.
            GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildName1").GetComponent<Text>().text = "повышение квалификации";
            GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildBoost1").GetComponent<Text>().text = "доход:  + 2%";
            GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildName2").GetComponent<Text>().text = "премия";
            GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBoost2").GetComponent<Text>().text = "доход:  + 3%";
            GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildName3").GetComponent<Text>().text = "тренинг сотрудников";
            GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBoost3").GetComponent<Text>().text = "скороксть поездов:  + 1%";
            GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildName4").GetComponent<Text>().text = "контракт на строительство";
            GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBoost4").GetComponent<Text>().text = "стоимость зданий:  - 2%";
            GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildName5").GetComponent<Text>().text = "контракт на поставку";
            GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBoost5").GetComponent<Text>().text = "стоимость транспорта:  - 2%";
        }    
    }
}
