/*
 * Refreshes the Plus screen once per second: it rewrites the money text and switches each slot's
 * buy and ad button sprites between active and inactive forms. The sprite choice depends on
 * whether `World.money` covers the full price or the price times a fixed 0.7. The refresh runs
 * only while the `Plus` object referenced by the `Camera`'s `First` component is active. `Plus`
 * also calls `sec()` after each purchase for an immediate update. On start it also replaces slot
 * names and boost labels with Russian text when the system language is Russian, Belarusian or
 * Ukrainian.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlusUpdate : MonoBehaviour
{
    /// <summary>
    /// Sprites swapped onto the `Image` of each `BuildBuyN` and `BuildAdN` button to show whether
    /// the player can afford it.
    /// </summary>
    public Sprite buyactive, buynoactive, adactive, adnoactive;

    /// <summary>
    /// Fixed multiplier for the ad sprite thresholds here. It is separate from `World.k`, which
    /// `Plus` uses for the ad-price labels and the ad click check.
    /// </summary>
    private float k = 0.7f;

    private void Start()
    {
        // Starts with no delay and repeats every second. The method is looked up by its name
        // string, so renaming `sec` would stop the timer silently rather than fail to compile.
        InvokeRepeating("sec", 0f, 1f);//секундомер
        // Localisation runs once, at start, after the timer is scheduled.
        lang();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Public so `Plus` can force an immediate refresh after a purchase; the repeating timer calls
    /// it as well.
    /// </summary>
    public void sec() //секундомер
    {
        // While the Plus panel is inactive the whole refresh is skipped, including the money text.
        if (GameObject.Find("Camera").GetComponent<First>().Plus.activeInHierarchy)
        {
            // The money label is formatted by `World.getMoney` on every tick while the panel is
            // open.
            GameObject.Find("MoneyText").GetComponent<Text>().text = World.getMoney(World.money);

            // Each slot's buttons are found by the path `Plus/Scroll
            // View/Viewport/ContentNA/BuildN`, with `BuildBuyN` and `BuildAdN` under it; renaming
            // any object on that path breaks the lookup. The buy sprite is active when money is at
            // least the full price.
            if (World.money >= World.count.getPlusPrice(1))
                GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildBuy1").GetComponent<Image>().sprite = buyactive;
            else GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildBuy1").GetComponent<Image>().sprite = buynoactive;
            // The ad sprite is active at 70% of the price; for example, a price of 1000 lights it
            // once money reaches 700.
            if (World.money >= World.count.getPlusPrice(1)*k)
                GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildAd1").GetComponent<Image>().sprite = adactive;
            else GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildAd1").GetComponent<Image>().sprite = adnoactive;

            // Slot 2 uses the same two checks on `Build2`.
            if (World.money >= World.count.getPlusPrice(2))
                GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBuy2").GetComponent<Image>().sprite = buyactive;
            else GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBuy2").GetComponent<Image>().sprite = buynoactive;
            if (World.money >= World.count.getPlusPrice(2)*k)
                GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildAd2").GetComponent<Image>().sprite = adactive;
            else GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildAd2").GetComponent<Image>().sprite = adnoactive;

            // Slot 3 uses the same two checks on `Build3`.
            if (World.money >= World.count.getPlusPrice(3))
                GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBuy3").GetComponent<Image>().sprite = buyactive;
            else GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBuy3").GetComponent<Image>().sprite = buynoactive;
            if (World.money >= World.count.getPlusPrice(3)*k)
                GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildAd3").GetComponent<Image>().sprite = adactive;
            else GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildAd3").GetComponent<Image>().sprite = adnoactive;

            // Slot 4 uses the same two checks on `Build4`.
            if (World.money >= World.count.getPlusPrice(4))
                GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBuy4").GetComponent<Image>().sprite = buyactive;
            else GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBuy4").GetComponent<Image>().sprite = buynoactive;
            if (World.money >= World.count.getPlusPrice(4)*k)
                GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildAd4").GetComponent<Image>().sprite = adactive;
            else GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildAd4").GetComponent<Image>().sprite = adnoactive;

            // Slot 5 is the last pair checked on each tick.
            if (World.money >= World.count.getPlusPrice(5))
                GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBuy5").GetComponent<Image>().sprite = buyactive;
            else GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBuy5").GetComponent<Image>().sprite = buynoactive;
            if (World.money >= World.count.getPlusPrice(5)*k)
                GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildAd5").GetComponent<Image>().sprite = adactive;
            else GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildAd5").GetComponent<Image>().sprite = adnoactive;

        }
    }

    /// <summary>
    /// Writes the localised names and boost descriptions into the `BuildNameN` and `BuildBoostN`
    /// texts of all five slots.
    /// </summary>
    public void lang()
    {
        // Only these three system languages change the text; for any other language the labels
        // keep whatever the scene already holds.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildName1").GetComponent<Text>().text = "ходовая часть";
            // The boost labels give slots 1 and 4 a speed bonus and slots 2, 3 and 5 an income
            // bonus, rising from 1% to 4%.
            GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build1").transform.Find("BuildBoost1").GetComponent<Text>().text = "скорость:  + 1%";

            GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildName2").GetComponent<Text>().text = "тормозная система";
            GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build2").transform.Find("BuildBoost2").GetComponent<Text>().text = "доход:  + 2%";

            GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildName3").GetComponent<Text>().text = "вагоны";
            GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBoost3").GetComponent<Text>().text = "доход:  + 3%";

            GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildName4").GetComponent<Text>().text = "двигатель";
            GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build4").transform.Find("BuildBoost4").GetComponent<Text>().text = "скорость:  + 2%";

            GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildName5").GetComponent<Text>().text = "локомотив";
            GameObject.Find("Plus").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build5").transform.Find("BuildBoost5").GetComponent<Text>().text = "доход:  + 4%";

        }
    }
}
