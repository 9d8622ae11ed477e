/*
 * Shows and handles the five upgrade slots on the Plus screen for the current `World.pl`, keeping
 * their count, price and ad-price labels in sync with the shared `World.count` data. The same
 * script sits on each buy and ad button, and the clicked object's name picks the branch. A buy
 * click checks `World.money`, charges the price, increments the matching `pluses` entry, saves,
 * and refreshes that slot's three labels. It then calls `PlusUpdate.sec()` so money and button
 * sprites update at once. An ad click does not touch money or counts here; it records an
 * `Upgrades` reward for its slot and shows a rewarded interstitial.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Plus : MonoBehaviour
{
    /// <summary>
    /// Count labels for slots 1 to 5, filled from `World.count.pluses` for the current `World.pl`.
    /// </summary>
    public Text t1;
    public Text t2;
    public Text t3;
    public Text t4;
    public Text t5;

    /// <summary>
    /// Price labels, each filled with `pricetxt` applied to `getPlusPrice` for the same slot.
    /// </summary>
    public Text price1;
    public Text price2;
    public Text price3;
    public Text price4;
    public Text price5;

    /// <summary>
    /// Ad-price labels, each showing the slot price multiplied by `World.k`.
    /// </summary>
    public Text ad1;
    public Text ad2;
    public Text ad3;
    public Text ad4;
    public Text ad5;

    /// <summary>
    /// Fills every label once when the component starts; after that, only the clicked slot's labels
    /// are rewritten by the buy branches below.
    /// </summary>
    private void Start()
    {
        updateInfo();
    }

    // Update is called once per frame
    private void Update()
    {

    }

    /// <summary>
    /// Rewrites all fifteen labels from current shared state, so it is the call to use after
    /// `World.pl` or the counts change from outside a buy click.
    /// </summary>
    public void updateInfo()
    {
        // Each `pl` owns a block of five entries: slot n is at index `(pl - 1) * 5 + n`. For
        // example, `pl = 2` and slot 3 give `5 + 3 = 8`, and `pl = 1` uses indices 1 to 5.
        t1.text = Convert.ToString(World.count.pluses[(World.pl - 1) * 5 + 1]);
        t2.text = Convert.ToString(World.count.pluses[(World.pl - 1) * 5 + 2]);
        t3.text = Convert.ToString(World.count.pluses[(World.pl - 1) * 5 + 3]);
        t4.text = Convert.ToString(World.count.pluses[(World.pl - 1) * 5 + 4]);
        t5.text = Convert.ToString(World.count.pluses[(World.pl - 1) * 5 + 5]);

        price1.text = World.count.pricetxt(World.count.getPlusPrice(1));
        price2.text = World.count.pricetxt(World.count.getPlusPrice(2));
        price3.text = World.count.pricetxt(World.count.getPlusPrice(3));
        price4.text = World.count.pricetxt(World.count.getPlusPrice(4));
        price5.text = World.count.pricetxt(World.count.getPlusPrice(5));

        // The ad price is `getPlusPrice(n) * World.k`, so with a price of 1000 and `k` of 0.7 the
        // label shows the text for 700.
        ad1.text = World.count.pricetxt(World.count.getPlusPrice(1)*World.k);
        ad2.text = World.count.pricetxt(World.count.getPlusPrice(2)*World.k);
        ad3.text = World.count.pricetxt(World.count.getPlusPrice(3)*World.k);
        ad4.text = World.count.pricetxt(World.count.getPlusPrice(4)*World.k);
        ad5.text = World.count.pricetxt(World.count.getPlusPrice(5)*World.k);
    }

    /// <summary>
    /// Unity calls this when a mouse or touch is pressed and released over the same collider. The
    /// `gameObject.name` strings must match the scene object names exactly; any other name falls to
    /// `default` and nothing happens.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        {
            case "BuildBuy1":
                // Uses `>=`, so a player holding exactly the price can buy.
                if (World.money >= World.count.getPlusPrice(1))
                {
                    // The click sound comes from the `AudioSource` on the object named `TopText`
                    // and plays only when `World.sound` equals 1.
                    if (World.sound == 1) GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animation>().Play();
                    // The charge is read from `getPlusPrice(1)` before the count is incremented.
                    // The labels further down call `getPlusPrice` again after the increment.
                    World.money -= World.count.getPlusPrice(1);
                    World.count.pluses[(World.pl - 1) * 5 + 1]++;
                    // Persists the counts right after the increment, before any UI refresh.
                    World.count.SavePlus();

                    // Only slot 1's labels are refreshed here; the other four slots keep their
                    // current text.
                    t1.text = Convert.ToString(World.count.pluses[(World.pl - 1) * 5 + 1]);
                    price1.text = World.count.pricetxt(World.count.getPlusPrice(1));
                    ad1.text = World.count.pricetxt(World.count.getPlusPrice(1) * World.k);

                    // Runs the once-per-second refresh immediately so the money text and buy/ad
                    // sprites reflect the new balance without waiting for the next tick.
                    GameObject.Find("Plus").GetComponent<PlusUpdate>().sec();
                    // Among the buy branches, only slots 1 and 4 call `ChangeDuration`.
                    World.count.ChangeDuration();
                }
                break;
            case "BuildAd1":
                // The ad button is gated on the discounted price `getPlusPrice(1) * World.k`. This
                // branch neither deducts money nor increments `pluses`.
                if (World.money >= World.count.getPlusPrice(1) * World.k)
                {
                    // The press animation plays whenever the money check passes, even if no ad is
                    // ready.
                    gameObject.GetComponent<Animation>().Play();
                    // When no rewarded ad is loaded, the click ends here with no reward and no
                    // message.
                    if (AppLovin.IsIncentInterstitialReady(null))
                    {

                        // The reward type and slot number are stored before the ad is shown, so
                        // the listener knows which slot the reward is for when it fires.
                        AppLovinListener.SetReward(RewardType.Upgrades, 1);
                        AppLovin.ShowRewardedInterstitial();
                        // `ChangeDuration` is called right after the show request, without waiting
                        // for the ad's outcome.
                        World.count.ChangeDuration();
                    }
                }
                break;

            case "BuildBuy2":
                if (World.money >= World.count.getPlusPrice(2))
                {
                    if (World.sound == 1) GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.getPlusPrice(2);
                    World.count.pluses[(World.pl - 1) * 5 + 2]++;
                    World.count.SavePlus();

                    t2.text = Convert.ToString(World.count.pluses[(World.pl - 1) * 5 + 2]);
                    price2.text = World.count.pricetxt(World.count.getPlusPrice(2));
                    ad2.text = World.count.pricetxt(World.count.getPlusPrice(2) * World.k);

                    // Slot 2 follows the same steps as slot 1 but does not call `ChangeDuration`.
                    GameObject.Find("Plus").GetComponent<PlusUpdate>().sec();
                }
                break;
            case "BuildAd2":
                if (World.money >= World.count.getPlusPrice(2) * World.k)
                {
                    gameObject.GetComponent<Animation>().Play();
                    if (AppLovin.IsIncentInterstitialReady(null))
                    {

                        // Records slot 2 as the pending `Upgrades` reward before the ad is shown.
                        AppLovinListener.SetReward(RewardType.Upgrades, 2);
                        AppLovin.ShowRewardedInterstitial();
                    }
                }
                break;

            case "BuildBuy3":
                if (World.money >= World.count.getPlusPrice(3))
                {
                    if (World.sound == 1) GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.getPlusPrice(3);
                    World.count.pluses[(World.pl - 1) * 5 + 3]++;
                    World.count.SavePlus();

                    t3.text = Convert.ToString(World.count.pluses[(World.pl - 1) * 5 + 3]);
                    price3.text = World.count.pricetxt(World.count.getPlusPrice(3));
                    ad3.text = World.count.pricetxt(World.count.getPlusPrice(3) * World.k);

                    // Slot 3 also skips `ChangeDuration`.
                    GameObject.Find("Plus").GetComponent<PlusUpdate>().sec();
                }
                break;
            case "BuildAd3":
                if (World.money >= World.count.getPlusPrice(3) * World.k)
                {
                    gameObject.GetComponent<Animation>().Play();
                    if (AppLovin.IsIncentInterstitialReady(null))
                    {

                        AppLovinListener.SetReward(RewardType.Upgrades, 3);
                        AppLovin.ShowRewardedInterstitial();
                    }
                }
                break;

            case "BuildBuy4":
                if (World.money >= World.count.getPlusPrice(4))
                {
                    if (World.sound == 1) GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.getPlusPrice(4);
                    World.count.pluses[(World.pl - 1) * 5 + 4]++;
                    World.count.SavePlus();

                    t4.text = Convert.ToString(World.count.pluses[(World.pl - 1) * 5 + 4]);
                    price4.text = World.count.pricetxt(World.count.getPlusPrice(4));
                    ad4.text = World.count.pricetxt(World.count.getPlusPrice(4) * World.k);

                    GameObject.Find("Plus").GetComponent<PlusUpdate>().sec();
                    // Like slot 1, slot 4's buy calls `ChangeDuration` after the sprite refresh.
                    World.count.ChangeDuration();
                }
                break;
            case "BuildAd4":
                if (World.money >= World.count.getPlusPrice(4) * World.k)
                {
                    gameObject.GetComponent<Animation>().Play();
                    if (AppLovin.IsIncentInterstitialReady(null))
                    {

                        AppLovinListener.SetReward(RewardType.Upgrades, 4);
                        AppLovin.ShowRewardedInterstitial();
                        // Slot 4's ad branch, like slot 1's, calls `ChangeDuration` after
                        // requesting the ad.
                        World.count.ChangeDuration();
                    }
                }
                break;

            case "BuildBuy5":
                if (World.money >= World.count.getPlusPrice(5))
                {
                    if (World.sound == 1) GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.getPlusPrice(5);
                    World.count.pluses[(World.pl - 1) * 5 + 5]++;
                    World.count.SavePlus();

                    t5.text = Convert.ToString(World.count.pluses[(World.pl - 1) * 5 + 5]);
                    price5.text = World.count.pricetxt(World.count.getPlusPrice(5));
                    ad5.text = World.count.pricetxt(World.count.getPlusPrice(5) * World.k);

                    // Slot 5 refreshes sprites but does not call `ChangeDuration`.
                    GameObject.Find("Plus").GetComponent<PlusUpdate>().sec();
                }
                break;
            case "BuildAd5":
                if (World.money >= World.count.getPlusPrice(5) * World.k)
                {
                    gameObject.GetComponent<Animation>().Play();
                    if (AppLovin.IsIncentInterstitialReady(null))
                    {

                        // Records slot 5 as the pending `Upgrades` reward before the ad is shown.
                        AppLovinListener.SetReward(RewardType.Upgrades, 5);
                        AppLovin.ShowRewardedInterstitial();
                    }
                }
                break;
            default:
                break;
        }
    }
}
