/*
 * Shows and sells five upgrade levels kept on World.count. updateInfo copies each level, its price
 * and its ad price (price times World.k) into Text labels. For upgrades 3 to 5, once the level
 * reaches 20 it shows "MAX", blanks the prices and makes both buttons transparent.
 * OnMouseUpAsButton branches on the name of the GameObject it sits on, so one class serves every
 * buy and ad button. Buy clicks take World.money, raise a level, call SaveUp and refresh the
 * labels, while ad clicks register a reward with AppLovinListener and show a rewarded
 * interstitial.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The same component sits on the panel and on each button, because OnMouseUpAsButton picks its
/// branch from this.gameObject.name. Every instance whose button writes labels needs the matching
/// Text fields assigned in the Inspector. Otherwise the assignments throw NullReferenceException.
/// </summary>
public class Improve : MonoBehaviour
{
    /// <summary>
    /// Level labels for upgrades 1 to 5, written from World.count.Up1 to Up5. For upgrades 3 to 5
    /// they are replaced with "MAX" at level 20.
    /// </summary>
    public Text t1;
    public Text t2;
    public Text t3;
    public Text t4;
    public Text t5;

    /// <summary>
    /// Labels for the plain purchase price returned by getImprovePrice1 to getImprovePrice5.
    /// </summary>
    public Text price1;

    public Text price2;
    public Text price3;
    public Text price4;
    public Text price5;
    /// <summary>
    /// Labels for the ad price, the purchase price multiplied by World.k. An ad button only acts
    /// when World.money covers this amount.
    /// </summary>
    public Text ad1;
    public Text ad2;
    public Text ad3;
    public Text ad4;
    public Text ad5;
    /// <summary>
    /// Fills every label once when the component starts. Update is empty, so labels change only
    /// through updateInfo or a purchase click.
    /// </summary>
    void Start()
    {
        updateInfo();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Rebuilds the whole panel from World.count. It first writes all five levels and prices, then
    /// overrides upgrades 3 to 5 where they are capped. Running the cap checks last matters,
    /// because they must overwrite the numbers written just before. Each capped or uncapped branch
    /// also sets the button image colour, so calling this again after a level changes restores or
    /// hides the buttons correctly.
    /// </summary>
    public void updateInfo()
    {
        t1.text = Convert.ToString(World.count.Up1);
        t2.text = Convert.ToString(World.count.Up2);
        t3.text = Convert.ToString(World.count.Up3);
        t4.text = Convert.ToString(World.count.Up4);
        t5.text = Convert.ToString(World.count.Up5);

        // pricetxt formats the numeric price for display. The price getters are read fresh, so the
        // labels follow the current levels.
        price1.text = World.count.pricetxt(World.count.getImprovePrice1());
        price2.text = World.count.pricetxt(World.count.getImprovePrice2());
        price3.text = World.count.pricetxt(World.count.getImprovePrice3());
        price4.text = World.count.pricetxt(World.count.getImprovePrice4());
        price5.text = World.count.pricetxt(World.count.getImprovePrice5());

        // Here the product is passed to pricetxt without Math.Round. The purchase branches round
        // it first, so the two paths can format the same ad price differently when World.k makes
        // it fractional.
        ad1.text = World.count.pricetxt(World.count.getImprovePrice1() * World.k);
        ad2.text = World.count.pricetxt(World.count.getImprovePrice2() *World.k);
        ad3.text = World.count.pricetxt(World.count.getImprovePrice3() *World.k);
        ad4.text = World.count.pricetxt(World.count.getImprovePrice4() *World.k);
        ad5.text = World.count.pricetxt(World.count.getImprovePrice5() *World.k);
        // Upgrade 3 is capped at 20. For example, with Up3 = 20 the label reads "MAX", both price
        // labels are empty, and both button images get alpha 0.
        if (World.count.Up3 >= 20)
        {
            t3.text = "MAX";
            price3.text = "";
            ad3.text = "";
            // The path Improve, Scroll View, Viewport, ContentNA, Build3, BuildBuy3 is resolved by
            // name on every call. GameObject.Find only finds an active object, and transform.Find
            // returns null for a missing child. Renaming or deactivating any step therefore throws
            // here. Colour (0,0,0,0) makes the image fully transparent, but the object stays
            // active.
            GameObject
                .Find("Improve")
                .transform
                .Find("Scroll View")
                .transform
                .Find("Viewport")
                .transform
                .Find("ContentNA")
                .transform
                .Find("Build3")
                .transform
                .Find("BuildBuy3")
                .GetComponent<Image>().color = new Color(0, 0, 0, 0);
            GameObject
                .Find("Improve")
                .transform
                .Find("Scroll View")
                .transform
                .Find("Viewport")
                .transform
                .Find("ContentNA")
                .transform
                .Find("Build3")
                .transform
                .Find("BuildAd3")
                .GetComponent<Image>().color = new Color(0, 0, 0, 0);
        }
        else
        {
            // Below the cap both images go back to opaque white (1,1,1,1), undoing an earlier
            // hide.
            GameObject
                .Find("Improve")
                .transform
                .Find("Scroll View")
                .transform
                .Find("Viewport")
                .transform
                .Find("ContentNA")
                .transform
                .Find("Build3")
                .transform
                .Find("BuildBuy3")
                .GetComponent<Image>().color = new Color(1, 1, 1, 1);
            GameObject
                .Find("Improve")
                .transform
                .Find("Scroll View")
                .transform
                .Find("Viewport")
                .transform
                .Find("ContentNA")
                .transform
                .Find("Build3")
                .transform
                .Find("BuildAd3")
                .GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }

        // Same cap and hide logic as upgrade 3, applied to upgrade 4 and the Build4 children.
        if (World.count.Up4 >= 20)
        {
            t4.text = "MAX";
            price4.text = "";
            ad4.text = "";

            GameObject
                .Find("Improve")
                .transform
                .Find("Scroll View")
                .transform
                .Find("Viewport")
                .transform
                .Find("ContentNA")
                .transform
                .Find("Build4")
                .transform
                .Find("BuildBuy4")
                .GetComponent<Image>().color = new Color(0, 0, 0, 0);
            GameObject
                .Find("Improve")
                .transform
                .Find("Scroll View")
                .transform
                .Find("Viewport")
                .transform
                .Find("ContentNA")
                .transform
                .Find("Build4")
                .transform
                .Find("BuildAd4")
                .GetComponent<Image>().color = new Color(0, 0, 0, 0);
        }
        else
        {
            GameObject
                .Find("Improve")
                .transform
                .Find("Scroll View")
                .transform
                .Find("Viewport")
                .transform
                .Find("ContentNA")
                .transform
                .Find("Build4")
                .transform
                .Find("BuildBuy4")
                .GetComponent<Image>().color = new Color(1, 1, 1, 1);
            GameObject
                .Find("Improve")
                .transform
                .Find("Scroll View")
                .transform
                .Find("Viewport")
                .transform
                .Find("ContentNA")
                .transform
                .Find("Build4")
                .transform
                .Find("BuildAd4")
                .GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }

        // Same cap and hide logic again, for upgrade 5 and the Build5 children. Upgrades 1 and 2
        // have no cap anywhere in this class.
        if (World.count.Up5 >= 20)
        {
            t5.text = "MAX";
            price5.text = "";
            ad5.text = "";

            GameObject
                .Find("Improve")
                .transform
                .Find("Scroll View")
                .transform
                .Find("Viewport")
                .transform
                .Find("ContentNA")
                .transform
                .Find("Build5")
                .transform
                .Find("BuildBuy5")
                .GetComponent<Image>().color = new Color(0, 0, 0, 0);
            GameObject
                .Find("Improve")
                .transform
                .Find("Scroll View")
                .transform
                .Find("Viewport")
                .transform
                .Find("ContentNA")
                .transform
                .Find("Build5")
                .transform
                .Find("BuildAd5")
                .GetComponent<Image>().color = new Color(0, 0, 0, 0);
        }
        else
        {
            GameObject
                .Find("Improve")
                .transform
                .Find("Scroll View")
                .transform
                .Find("Viewport")
                .transform
                .Find("ContentNA")
                .transform
                .Find("Build5")
                .transform
                .Find("BuildBuy5")
                .GetComponent<Image>().color = new Color(1, 1, 1, 1);
            GameObject
                .Find("Improve")
                .transform
                .Find("Scroll View")
                .transform
                .Find("Viewport")
                .transform
                .Find("ContentNA")
                .transform
                .Find("Build5")
                .transform
                .Find("BuildAd5")
                .GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
    }

    /// <summary>
    /// Unity calls this when the mouse is released over the same collider it was pressed on. The
    /// GameObject therefore needs a collider for clicks to arrive.
    /// </summary>
    void OnMouseUpAsButton()
    {
        // Button names are matched exactly. A name outside these ten cases does nothing.
        switch (this.gameObject.name)
        {
            // Buy branches share one order: check money, play sound and animation, subtract the
            // price at the current level, raise the level, save, then refresh the labels and the
            // ImproveUpdate panel.
            case "BuildBuy1":
            {
                // The price is read at the level before purchase. The same value is subtracted two
                // lines later, so money cannot go negative through this branch.
                if (World.money >= World.count.getImprovePrice1())
                {
                    // Sound plays only when World.sound equals 1. The clip is the AudioSource on
                    // the scene object named TopText.
                    if (World.sound == 1)
                    {
                        GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    }
                    this.gameObject.GetComponent<Animation>().Play();
                    // Subtracting before Up1++ charges the price of the level being bought. Doing
                    // it after the increment would charge the next level's price.
                    World.money -= World.count.getImprovePrice1();

                    // SaveUp is called right after each increment. World.money is changed here but
                    // is not passed to it.
                    World.count.Up1++;
                    World.count.SaveUp();
                    t1.text = Convert.ToString(World.count.Up1);
                    // Read after the increment, so the label shows the price of the next purchase.
                    price1.text = World.count.pricetxt(World.count.getImprovePrice1());
                    // Math.Round turns the ad price into a whole number before formatting. If
                    // the product is floating-point, it is rounded to the nearest integer rather
                    // than cut off.
                    ad1.text = World.count.pricetxt(Math.Round(World.count.getImprovePrice1() * World.k));
                    // Lets the ImproveUpdate component on the Improve object react to the new
                    // level. It runs after World.count already holds the raised level.
                    GameObject.Find("Improve").GetComponent<ImproveUpdate>().sec();
                }
            }
                break;
            // Ad branches check the ad price but subtract nothing and change no level here. They
            // only register a reward and show the ad.
            case "BuildAd1":
            {
                if (World.money >= World.count.getImprovePrice1() * World.k)
                {
                    this.gameObject.GetComponent<Animation>().Play();
                    // If no rewarded interstitial is ready, the click plays the animation and ends
                    // without a reward.
                    if (AppLovin.IsIncentInterstitialReady())
                    {
                        // The reward is set before the ad is shown, tagged with
                        // RewardType.Improves and the upgrade number 1 to 5. That number is how
                        // the listener knows which upgrade the ad is for.
                        AppLovinListener.SetReward(RewardType.Improves, 1);
                        AppLovin.ShowRewardedInterstitial();
                    }
                }
            }
                break;
            // Same as upgrade 1, using Up2 and the second label set. Upgrade 2 is uncapped.
            case "BuildBuy2":
            {
                if (World.money >= World.count.getImprovePrice2())
                {
                    if (World.sound == 1)
                    {
                        GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    }
                    this.gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.getImprovePrice2();

                    World.count.Up2++;
                    World.count.SaveUp();
                    t2.text = Convert.ToString(World.count.Up2);
                    price2.text = World.count.pricetxt(World.count.getImprovePrice2());
                    ad2.text = World.count.pricetxt(Math.Round(World.count.getImprovePrice2() * World.k));
                    GameObject.Find("Improve").GetComponent<ImproveUpdate>().sec();
                }
            }
                break;
            // Same ad flow, with reward index 2.
            case "BuildAd2":
            {
                if (World.money >= World.count.getImprovePrice2() * World.k)
                {
                    this.gameObject.GetComponent<Animation>().Play();
                    if (AppLovin.IsIncentInterstitialReady())
                    {
                        AppLovinListener.SetReward(RewardType.Improves, 2);
                        AppLovin.ShowRewardedInterstitial();
                    }
                }
            }
                break;
            // Upgrade 3 adds a level cap and a call to ChangeDuration after the purchase.
            case "BuildBuy3":
            {
                // The Up3 < 20 check is needed because a capped button is only made transparent
                // and can still be clicked. With Up3 = 20 the branch is skipped and no money is
                // taken.
                if (World.money >= World.count.getImprovePrice3() && World.count.Up3 < 20)
                {
                    if (World.sound == 1)
                    {
                        GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    }
                    this.gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.getImprovePrice3();

                    World.count.Up3++;
                    World.count.SaveUp();
                    t3.text = Convert.ToString(World.count.Up3);
                    price3.text = World.count.pricetxt(World.count.getImprovePrice3());
                    ad3.text = World.count.pricetxt(Math.Round(World.count.getImprovePrice3() * World.k));
                    GameObject.Find("Improve").GetComponent<ImproveUpdate>().sec();
                    // Upgrade 3 is the only purchase that calls ChangeDuration, after the level,
                    // labels and ImproveUpdate are updated.
                    World.count.ChangeDuration();
                    // At level 20 the text labels are overwritten with "MAX" and blanks, replacing
                    // the values just written above, and both buttons are hidden as updateInfo does.
                    if (World.count.Up3 >= 20)
                    {
                        t3.text = "MAX";
                        price3.text = "";
                        ad3.text = "";
                        GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildBuy3").GetComponent<Image>().color = new Color(0, 0, 0, 0);
                        GameObject.Find("Improve").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("ContentNA").transform.Find("Build3").transform.Find("BuildAd3").GetComponent<Image>().color = new Color(0, 0, 0, 0);
                    }
                }
            }
                break;
            // The same cap guards the ad path, so a hidden ad button cannot start an ad.
            case "BuildAd3":
            {
                // Example: with Up3 = 19, money must cover getImprovePrice3() * World.k. With Up3
                // = 20 nothing happens, whatever the money.
                if (World.money >= World.count.getImprovePrice3() * World.k && World.count.Up3 < 20)
                {
                    this.gameObject.GetComponent<Animation>().Play();
                    if (AppLovin.IsIncentInterstitialReady())
                    {
                        AppLovinListener.SetReward(RewardType.Improves, 3);
                        AppLovin.ShowRewardedInterstitial();
                    }
                }
            }
                break;
            // Like upgrade 3 without the ChangeDuration call. It is capped at 20 for both buy and
            // ad.
            case "BuildBuy4":
            {
                if (World.money >= World.count.getImprovePrice4() && World.count.Up4 < 20)
                {
                    if (World.sound == 1)
                    {
                        GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    }
                    this.gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.getImprovePrice4();

                    World.count.Up4++;
                    World.count.SaveUp();
                    t4.text = Convert.ToString(World.count.Up4);
                    price4.text = World.count.pricetxt(World.count.getImprovePrice4());
                    ad4.text = World.count.pricetxt(Math.Round(World.count.getImprovePrice4() * World.k));
                    GameObject.Find("Improve").GetComponent<ImproveUpdate>().sec();
                    // Example: with Up4 = 19, a purchase makes it 20. The number labels just
                    // written are then replaced by "MAX" and blanks, and both Build4 images become
                    // transparent, matching updateInfo.
                    if (World.count.Up4 >= 20)
                    {
                        t4.text = "MAX";
                        price4.text = "";
                        ad4.text = "";
                        GameObject
                            .Find("Improve")
                            .transform
                            .Find("Scroll View")
                            .transform
                            .Find("Viewport")
                            .transform
                            .Find("ContentNA")
                            .transform
                            .Find("Build4")
                            .transform
                            .Find("BuildBuy4")
                            .GetComponent<Image>().color = new Color(0, 0, 0, 0);
                        GameObject
                            .Find("Improve")
                            .transform
                            .Find("Scroll View")
                            .transform
                            .Find("Viewport")
                            .transform
                            .Find("ContentNA")
                            .transform
                            .Find("Build4")
                            .transform
                            .Find("BuildAd4")
                            .GetComponent<Image>().color = new Color(0, 0, 0, 0);
                    }
                }
            }
                break;
            // Ad flow for upgrade 4, with reward index 4, blocked once Up4 reaches 20.
            case "BuildAd4":
            {
                if (World.money >= World.count.getImprovePrice4() * World.k && World.count.Up4 < 20)
                {
                    this.gameObject.GetComponent<Animation>().Play();
                    if (AppLovin.IsIncentInterstitialReady())
                    {
                        AppLovinListener.SetReward(RewardType.Improves, 4);
                        AppLovin.ShowRewardedInterstitial();
                    }
                }
            }
                break;
            // Upgrade 5 mirrors upgrade 4: a buy capped at 20 and no ChangeDuration call.
            case "BuildBuy5":
            {
                if (World.money >= World.count.getImprovePrice5() && World.count.Up5 < 20)
                {
                    if (World.sound == 1)
                    {
                        GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    }
                    this.gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.getImprovePrice5();

                    World.count.Up5++;
                    World.count.SaveUp();
                    t5.text = Convert.ToString(World.count.Up5);
                    price5.text = World.count.pricetxt(World.count.getImprovePrice5());
                    ad5.text = World.count.pricetxt(Math.Round(World.count.getImprovePrice5() * World.k));
                    GameObject.Find("Improve").GetComponent<ImproveUpdate>().sec();
                    // At 20 the labels are overwritten and both Build5 images are hidden, the same
                    // state updateInfo produces.
                    if (World.count.Up5 >= 20)
                    {
                        t5.text = "MAX";
                        price5.text = "";
                        ad5.text = "";
                        GameObject
                            .Find("Improve")
                            .transform
                            .Find("Scroll View")
                            .transform
                            .Find("Viewport")
                            .transform
                            .Find("ContentNA")
                            .transform
                            .Find("Build5")
                            .transform
                            .Find("BuildBuy5")
                            .GetComponent<Image>().color = new Color(0, 0, 0, 0);
                        GameObject
                            .Find("Improve")
                            .transform
                            .Find("Scroll View")
                            .transform
                            .Find("Viewport")
                            .transform
                            .Find("ContentNA")
                            .transform
                            .Find("Build5")
                            .transform
                            .Find("BuildAd5")
                            .GetComponent<Image>().color = new Color(0, 0, 0, 0);
                    }
                }
            }
                break;
            // Ad flow for upgrade 5, with reward index 5, blocked once Up5 reaches 20.
            case "BuildAd5":
            {
                if (World.money >= World.count.getImprovePrice5() * World.k && World.count.Up5 < 20)
                {
                    this.gameObject.GetComponent<Animation>().Play();
                    if (AppLovin.IsIncentInterstitialReady())
                    {
                        AppLovinListener.SetReward(RewardType.Improves, 5);
                        AppLovin.ShowRewardedInterstitial();
                    }
                }
            }
                break;
        }
    }

}
