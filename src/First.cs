/*
 * Drives the main screen of a game in which open countries earn money and employees draw wages,
 * through a First component on the scene's Camera object. Awake builds the region and skill lists
 * in the static World, restores skill values and money, credits the time spent away through
 * PlusSkills and turns progress into levels with mathSkills. Start then handles a first launch,
 * restores three timed purchases and starts the endless sec loop. Roughly once a second, that loop
 * stamps the current time into PlayerPrefs for the next launch, advances skills, adds income and
 * hourly wages while the transport version is Old, saves progress and expires purchases. The
 * remaining methods format numbers, redraw skill bars and type out help text.
 */
using AppsFlyerSDK;
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class First : MonoBehaviour
{
    /// <summary>
    /// Scene objects set in the Inspector. Help and HelpMap gate the two typewriter coroutines
    /// through activeInHierarchy, and SA is deactivated in Awake only after its country sprites are
    /// set.
    /// </summary>
    public GameObject Africa, Asia, Oceania, NA, SA, Europe, Help, Buy, windowNeed, HelpMap, HelpTr, Plus;
    /// <summary>
    /// Time left until each timed purchase ends, recomputed in sec() from the matching expiry time;
    /// a negative span ends the purchase.
    /// </summary>
    public TimeSpan spansale, spanrev, spansal;
    /// <summary>
    /// Expiry times of the three timed purchases, rebuilt in Start from six integer keys each, and
    /// only when the matching World flag is 1.
    /// </summary>
    public DateTime timesale, timerev, timesal;
    public int nav, help;

    private void Awake()
    {
        // The region lists and skills must exist before the loops below and PlusSkills read
        // World.SA and World.AllSkills.
        World.NAAdd();
        World.SAAdd();
        World.AsiaAdd();
        World.EuropeAdd();
        World.AfricaAdd();
        World.OceaniaAdd();
        World.add();
        World.sel();
        World.SkillsAdd();
        // A missing key leaves a skill value at 0, as PlayerPrefs.GetInt returns 0 for an absent
        // key.
        World.skill1 = PlayerPrefs.GetInt("skill1");
        World.skill2 = PlayerPrefs.GetInt("skill2");
        World.skill3 = PlayerPrefs.GetInt("skill3");
        World.skill4 = PlayerPrefs.GetInt("skill4");
        World.skill5 = PlayerPrefs.GetInt("skill5");
        World.skill6 = PlayerPrefs.GetInt("skill6");
        // GameObject.Find only finds active objects, so each country with Open above 0 gets its
        // SpriteRenderer sprite copied onto its Image here, before the panel below is deactivated.
        foreach (var c in World.SA)
        {
            if (c.Open > 0)
            {
                GameObject.Find(c.Name).GetComponent<Image>().sprite = GameObject.Find(c.Name).GetComponent<SpriteRenderer>().sprite;
            }
        }
        SA.SetActive(false);
        // The money is saved in the invariant culture, so a change of the device's locale keeps it;
        // a save written in the device's own culture is still read. If the key is missing, money
        // stays at 0 and Start treats the missing key as a first launch.
        if (!double.TryParse(PlayerPrefs.GetString("money"), NumberStyles.Float, CultureInfo.InvariantCulture, out World.money))
            double.TryParse(PlayerPrefs.GetString("money"), out World.money);
        // PlusSkills adds the time away to each skill's progress and to World.money, and
        // mathSkills then turns that progress into levels, so the order matters and both must
        // follow the money parse.
        PlusSkills();
        mathSkills();
        // Each label shows a count returned by World; txt1 to txt6 must be active in the scene, or
        // Find returns null.
        GameObject.Find("txt1").GetComponent<Text>().text = World.Taxi().ToString();
        GameObject.Find("txt2").GetComponent<Text>().text = World.Prokat().ToString();
        GameObject.Find("txt3").GetComponent<Text>().text = World.Troll().ToString();
        GameObject.Find("txt4").GetComponent<Text>().text = World.Microbus().ToString();
        GameObject.Find("txt5").GetComponent<Text>().text = World.Bus().ToString();
        GameObject.Find("txt6").GetComponent<Text>().text = World.Truck().ToString();

        // ActivateApp needs an initialized Facebook SDK, so when it is not ready the call is
        // deferred to the FB.Init callback.
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            //Handle FB.Init
            FB.Init(() =>
            {
                FB.ActivateApp();
            });
        }
    }
    
    void Start()
    {
        // A missing money key marks a first launch: Awake left money at 0, so the starting 20000
        // is set here and the help panel is shown with its typed text.
        if (!PlayerPrefs.HasKey("money"))
        {
            World.money = 20000;
            Help.SetActive(true);
            StartCoroutine(Helptxt());
        }
        help = PlayerPrefs.GetInt("help");
        World.buysale = PlayerPrefs.GetInt("buysale");
        World.buyrev = PlayerPrefs.GetInt("buyrev");
        World.buysal = PlayerPrefs.GetInt("buysal");
        // A flag of 1 means that purchase is running; its expiry time is rebuilt from the saved
        // year, month, day, hour, minute and second keys.
        if (World.buysale == 1)
        {
            timesale = new DateTime(PlayerPrefs.GetInt("saleyear"), PlayerPrefs.GetInt("salemonth"), PlayerPrefs.GetInt("saleday"),
                PlayerPrefs.GetInt("salehour"), PlayerPrefs.GetInt("saleminute"), PlayerPrefs.GetInt("salesecond"));
        }
        if (World.buyrev == 1)
        {
            timerev = new DateTime(PlayerPrefs.GetInt("revyear"), PlayerPrefs.GetInt("revmonth"), PlayerPrefs.GetInt("revday"),
                PlayerPrefs.GetInt("revhour"), PlayerPrefs.GetInt("revminute"), PlayerPrefs.GetInt("revsecond"));
        }
        if (World.buysal == 1)
        {
            timesal = new DateTime(PlayerPrefs.GetInt("salyear"), PlayerPrefs.GetInt("salmonth"), PlayerPrefs.GetInt("salday"),
                PlayerPrefs.GetInt("salhour"), PlayerPrefs.GetInt("salminute"), PlayerPrefs.GetInt("salsecond"));
            // TransportController recomputes its duration while this purchase runs; sec() calls
            // ChangeDuration again once it expires.
            GameObject.Find("Camera").GetComponent<TransportController>().ChangeDuration();
        }
        GameObject.Find("Camera").GetComponent<TransportController>().BeginCheck();
        // The English statistics labels are written first and replaced below on Russian,
        // Belarusian or Ukrainian systems.
        GameObject.Find("MoneyText").GetComponent<Text>().text = World.getMoney(World.money);
        GameObject.Find("txt7").GetComponent<Text>().text = "Countries:  " + World.Number ;
        GameObject.Find("txt8").GetComponent<Text>().text = "Revenue/s:  " + World.count.pricetxt(World.Income());
        GameObject.Find("txt9").GetComponent<Text>().text = "Salary/h:  " + World.count.pricetxt(World.txtSalary());
        GameObject.Find("txt10").GetComponent<Text>().text = "Employees:  " + World.getEmp();
        if (IsRussianSpeaking())
        {
            GameObject.Find("txt7").GetComponent<Text>().text = "Страны:  " + World.Number;
            GameObject.Find("txt8").GetComponent<Text>().text = "Доход/с:  " + World.count.pricetxt(World.Income());
            GameObject.Find("txt9").GetComponent<Text>().text = "Зарплата/ч:  " + World.count.pricetxt(World.txtSalary());
            GameObject.Find("txt10").GetComponent<Text>().text = "Сотрудники:  " + World.getEmp();

        }
        lang();
        if (World.music == 1)
        {
            GameObject.Find("Camera").GetComponent<AudioSource>().Play();
        }
        // sec runs for the lifetime of this object and keeps saving money and the last-seen time.
        StartCoroutine(sec());
        // The sign-in result is only logged; nothing waits on it.
        Social.localUser.Authenticate((bool success) => {
            Debug.Log(success);
        });
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APP_ID");
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
    }

    private static bool IsRussianSpeaking()
    {
        return Application.systemLanguage == SystemLanguage.Russian
            || Application.systemLanguage == SystemLanguage.Belarusian
            || Application.systemLanguage == SystemLanguage.Ukrainian;
    }

    /// <summary>
    /// Endless loop of one pass about every second, from waits of 0.3, 0.2, 0.1 and 0.4 s. Each
    /// pass stamps the time, advances skills, then earns and pays, then saves and expires
    /// purchases.
    /// </summary>
    IEnumerator sec()
    {
        // The clock hour whose wage is settled; the hourly charge below waits for the next one.
        World.hour = DateTime.Now.Hour;
        while (true)
        {
            // firstyear is 0 right after PlusSkills, so the first pass skips this catch-up. Later
            // passes are about a second apart, so a gap above 3 seconds means the game sat paused;
            // a 10-minute pause credits 600 × Income() and charges Salary() × 0.1667 for the Old
            // version.
            if (PlayerPrefs.GetInt("firstyear") != 0)
            {
                var TotalSecondsAfk = DateTime.Now - new DateTime(PlayerPrefs.GetInt("firstyear"), PlayerPrefs.GetInt("firstmonth"), PlayerPrefs.GetInt("firstday"),
                PlayerPrefs.GetInt("firsthour"), PlayerPrefs.GetInt("firstminute"), PlayerPrefs.GetInt("firstsecond"));
                if (TotalSecondsAfk.TotalSeconds > 3 && Load.TrVersion == TransportVersion.Old)
                {
                    World.money += TotalSecondsAfk.TotalSeconds * World.Income();
                    World.money -= World.Salary() * TotalSecondsAfk.TotalHours;
                }
            }
            // The time is stamped on every pass and flushed with Save, so both this loop and
            // PlusSkills at the next launch measure time away from the last pass.
            PlayerPrefs.SetInt("firstsecond", DateTime.Now.Second);
            PlayerPrefs.SetInt("firstminute", DateTime.Now.Minute);
            PlayerPrefs.SetInt("firsthour", DateTime.Now.Hour);
            PlayerPrefs.SetInt("firstday", DateTime.Now.Day);
            PlayerPrefs.SetInt("firstmonth", DateTime.Now.Month);
            PlayerPrefs.SetInt("firstyear", DateTime.Now.Year);
            PlayerPrefs.Save();
            yield return new WaitForSeconds(0.3f);
            // Each pass adds one unit of progress to s2 through s5; mathSkills then turns any full
            // bar into a level.
            World.s2.now++;
            World.s3.now++;
            World.s4.now++;
            World.s5.now++;
            mathSkills();
            GameObject.Find("MoneyText").GetComponent<Text>().text = World.getMoney(World.money);
            yield return new WaitForSeconds(0.2f);
            // Per-second income from every open country and the hourly wages are applied only for
            // the Old transport version.
            if (Load.TrVersion == TransportVersion.Old)
            {
                foreach (var c in World.allopen)
                {
                    World.money += c.GetIPS();
                }
                // The hourly wage is charged on the first pass in a new clock hour, as passes drift
                // and may skip second 0. World.hour is shared with World.Salary, so an hour that
                // the time-away catch-up has charged is not charged again.
                if (World.hour != DateTime.Now.Hour)
                {
                    World.hour = DateTime.Now.Hour;
                    foreach (var x in World.allopen)
                    {
                        World.money -= x.getSalary();
                    }
                }

            }
            yield return new WaitForSeconds(0.1f);
            // Progress counters and money are set here; the Save at the top of the next pass, or
            // one of the expiry saves below, writes them to disk.
            PlayerPrefs.SetInt("s1now", World.s1.now);
            PlayerPrefs.SetInt("s2now", World.s2.now);
            PlayerPrefs.SetInt("s3now", World.s3.now);
            PlayerPrefs.SetInt("s4now", World.s4.now);
            PlayerPrefs.SetInt("s5now", World.s5.now);
            PlayerPrefs.SetString("money", World.money.ToString(CultureInfo.InvariantCulture));
            // Once its expiry time has passed, a purchase's flag drops to 0 and is saved at once,
            // so Start does not rebuild the old expiry time after a restart.
            if (World.buysale == 1)
            {
                spansale = timesale - DateTime.Now;
                if (spansale.TotalSeconds < 0)
                {
                    World.buysale = 0;
                    PlayerPrefs.SetInt("buysale", World.buysale);
                    PlayerPrefs.Save();
                }
            }
            if (World.buyrev == 1)
            {
                spanrev = timerev - DateTime.Now;
                if (spanrev.TotalSeconds < 0)
                {
                    World.buyrev = 0;
                    PlayerPrefs.SetInt("buyrev", World.buyrev);
                    PlayerPrefs.Save();
                }
            }
            if (World.buysal == 1)
            {
                spansal = timesal - DateTime.Now;
                if (spansal.TotalSeconds < 0)
                {
                    World.buysal = 0;
                    PlayerPrefs.SetInt("buysal", World.buysal);
                    PlayerPrefs.Save();
                    // TransportController recomputes its duration when this purchase ends, as it
                    // did in Start while the purchase was running.
                    GameObject.Find("Camera").GetComponent<TransportController>().ChangeDuration();
                }
            }
            yield return new WaitForSeconds(0.4f);
        }
    }

    /// <summary>
    /// Credits the time since the last saved pass in one step, capped at 259200 seconds (72 hours).
    /// For example, 9000 s away (2.5 h) adds 9000 to each skill's progress and, for the Old
    /// version, 9000 × Income() to money, then charges 2 × Salary() because the hours are
    /// truncated. Five days away counts as 259200 s and 72 hours. A zero or negative gap, as after
    /// the clock is set back, changes nothing.
    /// </summary>
    public void PlusSkills()
    {
        if (PlayerPrefs.GetInt("firstyear") != 0)
        {
            var TotalSecondsAfk = DateTime.Now - new DateTime(PlayerPrefs.GetInt("firstyear"), PlayerPrefs.GetInt("firstmonth"), PlayerPrefs.GetInt("firstday"),
                PlayerPrefs.GetInt("firsthour"), PlayerPrefs.GetInt("firstminute"), PlayerPrefs.GetInt("firstsecond"));
            foreach (var c in World.AllSkills)
            {
                if (TotalSecondsAfk.TotalSeconds >= 259200)
                {
                    c.now += 259200;
                }
                else if (TotalSecondsAfk.TotalSeconds > 0)
                {
                    c.now += (int)TotalSecondsAfk.TotalSeconds;
                }
            }
            if (Load.TrVersion == TransportVersion.Old)
            {
                if (TotalSecondsAfk.TotalSeconds >= 259200)
                {
                    World.money += 259200 * World.Income();
                }
                else if (TotalSecondsAfk.TotalSeconds > 0)
                {
                    World.money += (int)TotalSecondsAfk.TotalSeconds * World.Income();
                }
            }

            if (TotalSecondsAfk.TotalSeconds >= 259200)
            {
                World.money -= 72 * World.Salary();
            }
            else if (TotalSecondsAfk.TotalSeconds > 0)
            {
                World.money -= (int)TotalSecondsAfk.TotalHours * World.Salary();
            }
            // The time away is credited now, so the first pass of sec() must not credit it again.
            PlayerPrefs.SetInt("firstyear", 0);
        }
    }

    /// <summary>
    /// Turns stored progress into levels. While a skill's progress covers its cost from getUp(),
    /// the cost is paid and lvl rises. getUp() is read again on each step, so one call can raise
    /// several levels: progress 250 against a cost of 100 per step gives two levels with 50 left.
    /// </summary>
    public void mathSkills()
    {
        foreach(var c in World.AllSkills)
        {
            while (c.now >= c.getUp())
            {
                c.now -= c.getUp();
                c.lvl++;
                // All levels are written on every single level-up, not once after the loop.
                SaveLvlSkills();
            }
        }
    }

    /// <summary>
    /// Writes every skill's level under its Name plus "lvl", calling Save after each key.
    /// </summary>
    public void SaveLvlSkills()
    {
        foreach(var c in World.AllSkills)
        {
            PlayerPrefs.SetInt(c.Name + "lvl", c.lvl);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Redraws each skill's row from objects named after the skill: Name+"txt" shows progress over
    /// cost, Name+"prog" fills by their ratio (30 of 120 fills 0.25), and Name+"lvl" shows the
    /// level.
    /// </summary>
    public void otb()
    {
        foreach (var x in World.AllSkills)
        {
            GameObject.Find(x.Name + "txt").GetComponent<Text>().text = pricetxt((long)x.now) + "/" + pricetxt((long)x.getUp());
            // The float cast keeps the ratio fractional instead of truncating it to 0.
            GameObject.Find(x.Name + "prog").GetComponent<Image>().fillAmount = (float)x.now / x.getUp();
            GameObject.Find(x.Name + "lvl").GetComponent<Text>().text = x.lvl.ToString();
            // At lvl equal to max the row is cleared: no text, an empty bar, a transparent bar
            // background and the label MAX.
            if (x.lvl == x.max)
            {
                GameObject.Find(x.Name + "txt").GetComponent<Text>().text = "";
                GameObject.Find(x.Name + "prog").GetComponent<Image>().fillAmount = 0f;
                GameObject.Find(x.Name + "ProgFon").GetComponent<Image>().color = new Color(0, 0, 0, 0);
                GameObject.Find(x.Name + "lvl").GetComponent<Text>().text = "MAX";

            }
        }
        // World.s1 is drawn after the loop with the same three objects, but without the max-level
        // check.
        GameObject.Find(World.s1.Name + "txt").GetComponent<Text>().text = pricetxt((long)World.s1.now) + "/" + pricetxt((long)World.s1.getUp());
        GameObject.Find(World.s1.Name + "prog").GetComponent<Image>().fillAmount = (float)World.s1.now / World.s1.getUp();
        GameObject.Find(World.s1.Name + "lvl").GetComponent<Text>().text = World.s1.lvl.ToString();
    }

    /// <summary>
    /// Replaces the menu captions with Russian ones; on other systems the captions stay as set in
    /// the scene.
    /// </summary>
    private void lang()
    {
        if (IsRussianSpeaking())
        {
            GameObject.Find("Rtxt").GetComponent<Text>().text = "рейтинг";
            GameObject.Find("Achtxt").GetComponent<Text>().text = "достижения";
            GameObject.Find("Maptxt").GetComponent<Text>().text = "карта";
            GameObject.Find("facetxt").GetComponent<Text>().text = "пригласить\nдрузей";
            GameObject.Find("Adtxt").GetComponent<Text>().text = "спонсор";
            GameObject.Find("Ratetxt").GetComponent<Text>().text = "оценить\nигру";
            GameObject.Find("buytxt").GetComponent<Text>().text = "магазин";
            GameObject.Find("TopText").GetComponent<Text>().text = "статистика";
        }
    }

    /// <summary>
    /// Typewriter effect. The first i characters sit inside the leading &lt;color=black&gt; tag,
    /// which "&lt;/color&gt;" closes; i starts after the tag, so the tag is never cut. The rest is
    /// still present in the Text's own color, so the line layout does not shift while the text is
    /// revealed.
    /// </summary>
    public IEnumerator Helptxt()
    {
        string typed = "";
        string closeTag = "</color>";
        string rest = "";
        string ht = " <color=black>First, go to the map. There you will be able to open new countries, buy transport and buildings, and improve employees in the chosen country.";
        if (IsRussianSpeaking())
        {
            ht = " <color=black>Для начала перейдите на карту. Там вы сможете открывать новые страны, покупать транспорт и здания, а также улучшать сотрудников в выбранной стране.";
        }

        // i runs up to ht.Length inclusive, so the last step leaves rest empty and the whole
        // string black; Substring at ht.Length returns an empty string rather than throwing.
        for (int i = ht.IndexOf('>') + 1; i < ht.Length + 1; i++)
        {
            yield return new WaitForSeconds(0.03f);
            string visible = ht.Substring(0, i);
            rest = ht.Substring(i);
            typed = visible + closeTag + rest;
            // Text is written only while the Help panel is active; the loop keeps advancing while
            // it is hidden, so showing it again resumes at the current position.
            if (GameObject.Find("Camera").GetComponent<First>().Help.activeInHierarchy)
            {
                GameObject.Find("Helptxt").GetComponent<Text>().text = typed;
            }
        }
    }
    /// <summary>
    /// Same typewriter as Helptxt, for the map hint in HelptxtMap, written only while HelpMap is
    /// active; started by hcor.
    /// </summary>
    IEnumerator HMap()
    {
        string typed = "";
        string closeTag = "</color>";
        string rest = "";
        string ht = "<color=black>Click on any country and confirm the action, then click on this country again.";
        if (IsRussianSpeaking())
        {
            ht = "<color=black>Нажмите на любую страну и подтвердите действие, затем нажмите на эту страну еще раз.";
        }
        for (int i = ht.IndexOf('>') + 1; i < ht.Length + 1; i++)
        {
            yield return new WaitForSeconds(0.03f);
            string visible = ht.Substring(0, i);
            rest = ht.Substring(i);
            typed = visible + closeTag + rest;
            if (GameObject.Find("Camera").GetComponent<First>().HelpMap.activeInHierarchy)
            {
                GameObject.Find("HelptxtMap").GetComponent<Text>().text = typed;
            }
        }
    }
    /// <summary>
    /// Resets World.gui to 0 after half a second.
    /// </summary>
    IEnumerator Gui()
    {
        yield return new WaitForSeconds(0.5f);
        World.gui = 0;
    }
    /// <summary>
    /// Formats a whole number with one of six suffixes. K and M use "#.#", which drops a zero
    /// decimal: 1500 gives 1.5K, and 1000 gives 1K. B and above use "0.0", so 2000000000 gives
    /// 2.0B. Values below 1000, negatives included, print as plain integers. The en-US culture
    /// fixes the decimal point as a dot.
    /// </summary>
    public string pricetxt(long x)
    {
        if (x >= 1000 && x < 1000000)
        {
            // Thousands [k]
            float thousands = x / 1000.0f;
            return thousands.ToString("#.#", CultureInfo.CreateSpecificCulture("en-US")) + "K";
        }
        else if (x >= 1000000 && x < 1000000000)
        {
            // Millions [m]
            float millions = x / 1000000.0f;
            return millions.ToString("#.#", CultureInfo.CreateSpecificCulture("en-US")) + "M";
        }
        else if (x >= 1000000000 && x < 1000000000000)
        {
            // Billions [b]
            float billions = x / 1000000000.0f;
            return billions.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + "B";
        }
        else if (x >= 1000000000000 && x < 1000000000000000)
        {
            // Trillions [t]
            float trillions = x / 1000000000000.0f;
            return trillions.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + "T";
        }
        else if (x >= 1000000000000000 && x < 1000000000000000000)
        {
            float quadrillions = x / 1000000000000000.0f;
            return quadrillions.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + "q";
        }
        else if (x >= 1000000000000000000)
        {
            float quintillions = x / 1000000000000000000.0f;
            return quintillions.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + "Q";
        }
        else
        {
            return x.ToString();
        }
    }

    /// <summary>
    /// Suffixes for successive powers of 1000 starting at 10^3; pricetxt(double) indexes it by the
    /// number of divisions minus one.
    /// </summary>
    static string[] ShortScaleReference = new string[] {
    "k",
    "M",
    "B",
    "T",
    "q",
    "Q",
    "s",
    "S",
    " o",
    "N",
    "d",
    "U",
    "D",
    "t"
};

    /// <summary>
    /// Divides by 1000 until the value drops under 1000 and picks the suffix from the count of
    /// divisions. For example, 25600 becomes 25.6 at index 0 and prints 25.6k, while 999 is never
    /// divided and prints 999.0$. Negative values also skip the loop and take the $ sign. After the
    /// last suffix the loop stops, so larger values keep 1000 or more with the suffix t.
    /// </summary>
    public string pricetxt(double value)
    {
        int index = -1;

        // Make the value smaller so 
        // that it would fit in the form like 25.6k
        while (value >= 1000)
        {
            value /= 1000;
            index++;
            if (index == ShortScaleReference.Length - 1)
                break;
        }

        if (value < 1000 && index == -1)
            return value.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + "$";

        // One fractional digit precision
        return value.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + ShortScaleReference[index];
    }

    public void hcor()
    {
        // Starts the map hint's typewriter on request from outside this class.
        StartCoroutine(HMap());
    }

    /// <summary>
    /// On resume the app-activation event is sent again, with the same initialization fallback as
    /// in Awake.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
            else
            {
                //Handle FB.Init
                FB.Init(() =>
                {
                    FB.ActivateApp();
                });
            }
        }
    }
}
