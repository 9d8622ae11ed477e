/*
 * Keeps the transport tab in step with World.count for either of two layouts, chosen by
 * Load.TrVersion. Start collects the cards tagged "TransportItem", caches their child widgets for
 * the chosen layout, fills every card once through up(), starts sec() on a one-second repeat and
 * applies the tab captions. While the tab object tr is active, Update moves progress bars,
 * countdowns and train sprites each frame in the New layout, and sec() keeps money, buy buttons
 * and totals current. ItemUpdate redraws one card as locked or unlocked from the current building
 * counts; Transport calls sec() and up() after purchases.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class TransportUpdate : MonoBehaviour
{
    /// <summary>
    /// This is the root of the transport tab; Update and sec do nothing while it is inactive.
    /// </summary>
    public GameObject tr;
    public GameObject[] Transports, PlusesImg;
    /// <summary>
    /// These caches hold six slots, one per transport entry.
    /// </summary>
    private Image[] ProgressLines = new Image[6];
    private Text[] TimeLeft = new Text[6];
    /// <summary>
    /// The name tables are indexed by 0-based entry number; the first requirement is empty because
    /// entry 0 is never locked.
    /// </summary>
    private string[] Names = { "tram", "electric train", "metro", "passenger train", "freight train", "monorail" },
        RusNames = { "трамвай", "электропоезд", "метро", "пассажирский поезд", "грузовой поезд", "монорельс" },
        RequiredNames = { "", "platform", "subway", "railway station", "railway station", "terminal" },
        RequiredRusNames = { "", "перрон", "метрополитен", "ж/д вокзал", "ж/д вокзал", "терминал" };
    /// <summary>
    /// Building-count snapshot, rebuilt on every ItemUpdate call so that later purchases are seen.
    /// </summary>
    private int[] RequiredBuild;

    private Button[] TransportBuy = new Button[6];
    private Transform[] Trains = new Transform[6];
    /// <summary>
    /// Train sprites run along local x from -420 to 420, so Range is 840.
    /// </summary>
    private int StartPosition = -420;
    private int FinishPosition = 420;
    private int Range;
    /// <summary>
    /// Moving forward leaves the sprite as it is; the return trip turns it 180° about Y so it faces
    /// back.
    /// </summary>
    private Quaternion forwardMove = Quaternion.Euler(0, 0, 0);
    private Quaternion backMove = Quaternion.Euler(0, 180, 0);

    /// <summary>
    /// act and noact are the Old-layout buy-button sprites for affordable and unaffordable entries.
    /// </summary>
    public Sprite act, noact;
    private Image[] OldTrBuy = new Image[6];

    // Use this for initialization
    void Start()
    {
        Range = FinishPosition - StartPosition;
        // In the New layout, the order returned by FindGameObjectsWithTag is kept, which is the
        // order TransportItem uses for its number; only the Old layout sorts by object name.
        Transports = GameObject.FindGameObjectsWithTag("TransportItem");
        // Slot 0 is 1, so the first entry always counts as available; the fourth and fifth entries
        // both depend on Build4.
        RequiredBuild = new int[] { 1, World.count.Build2, World.count.Build3, World.count.Build4, World.count.Build4, World.count.Build5 };

        if (Load.TrVersion == TransportVersion.Old)
        {
            // сортировка массива перенесена из Load сюда чтобы не мешала на новой версии
            Transports = Transports.OrderBy(x => x.name).ToArray();
        }

        for (int i = 0; i < Transports.Length; i++)
        {
            if (Load.TrVersion == TransportVersion.New)
            {
                // Child paths are fixed names, including the "ProrgessFon" spelling; if a child is
                // renamed, Find returns null and the lookup after it fails.
                TransportBuy[i] = Transports[i].transform.Find("Bot").Find("Buy").GetComponent<Button>();
                ProgressLines[i] = Transports[i].transform.Find("Top").Find("ProrgessFon").Find("ProrgessImage").GetComponent<Image>();
                TimeLeft[i] = Transports[i].transform.Find("Top").Find("ProrgessFon").Find("TimeLeft").GetComponent<Text>();
                Trains[i] = Transports[i].transform.Find("Center").Find("Train").transform;
            }
            else if (Load.TrVersion == TransportVersion.Old)
            {
                    // Old-layout cards name their buy image "transbuy1" to "transbuy6", the same
                    // names Transport switches on.
                    OldTrBuy[i] = Transports[i].transform.Find("transbuy" + (i + 1)).GetComponent<Image>();
            }
        }
        // Cards are filled once before the first sec tick.
        up();

        // sec is invoked by method name, so renaming it stops the repeat; a delay of 0 runs it at
        // once.
        InvokeRepeating("sec", 0, 1.0f);
        lang();
    }

    void Update()
    {
        if (tr.activeInHierarchy)
        {
            if (Load.TrVersion == TransportVersion.New)
            {
                for (int i = 0; i < Transports.Length; i++)
                {
                    if (World.count.Transports[i].IsActive)
                    {
                        // Progress covers one round trip: during the first half the train moves
                        // out, and during the second half it comes back.
                        float progress = World.count.Transports[i].GetProgress();

                        ProgressLines[i].fillAmount = progress;
                        TimeLeft[i].text = ConvertHelper.GetStringTime(World.count.Transports[i].GetTimeLeft());

                        // For example, progress 0.25 gives -420 + 0.5 × 840 = 0 going forward, and
                        // 0.75 gives 420 − 0.5 × 840 = 0 coming back; 0.5 is the turning point at
                        // 420.
                        if (progress < 0.5f)
                        {
                            // В двнный момент - прямой путь
                            Trains[i].localPosition = new Vector2(StartPosition + (progress * 2) * Range, Trains[i].localPosition.y);
                            Trains[i].localRotation = forwardMove;
                        }
                        else
                        {
                            // В двнный момент - обратный путь
                            Trains[i].localPosition = new Vector2(FinishPosition - ((progress - 0.5f) * 2) * Range, Trains[i].localPosition.y);
                            Trains[i].localRotation = backMove;
                        }

                        // Check runs after the drawing, on each frame while the entry is active.
                        World.count.Transports[i].Check();
                    }
                    else
                    {
                        ProgressLines[i].fillAmount = 0f;
                        // An idle entry shows its full duration and an empty bar, and its train
                        // waits at the start; its rotation is left as last set.
                        TimeLeft[i].text = ConvertHelper.GetStringTime((int)World.count.Transports[i].Duration);

                        Trains[i].localPosition = new Vector2(StartPosition, Trains[i].localPosition.y);
                    }
                }
            }
        }

    }

    public void sec()
    {
        if (tr.activeInHierarchy)
        {
            // Money is rewritten every second while the tab is open, formatted by World.getMoney.
            GameObject.Find("MoneyText").GetComponent<Text>().text = World.getMoney(World.money);
            
            if (Load.TrVersion == TransportVersion.Old)
            {
                for (int i = 0; i < Transports.Length; i++)
                {
                    // Old-layout buttons swap sprites but stay clickable; Transport repeats the
                    // price check on click.
                    OldTrBuy[i].sprite = World.money >= World.count.Transports[i].GetPrice() ? act : noact;
                }
            }
            else if (Load.TrVersion == TransportVersion.New)
            {
                for (int i = 0; i < Transports.Length; i++)
                {
                    // New-layout buttons are disabled outright when unaffordable, and
                    // TransportItem.Buy checks the price again.
                    TransportBuy[i].interactable = World.money >= World.count.Transports[i].GetPrice();
                }
            }

            GameObject.Find("Revtxt").GetComponent<Text>().text = "Revenue/s:  " + World.count.pricetxt(World.count.GetIPS());
            GameObject.Find("Saltxt").GetComponent<Text>().text = "Salary/h:  " + World.count.pricetxt(World.count.getSalary());
            // The English totals are written first and then replaced for Russian, Belarusian and
            // Ukrainian.
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
            {
                GameObject.Find("Revtxt").GetComponent<Text>().text = "доход/с:  " + World.count.pricetxt(World.count.GetIPS());
                GameObject.Find("Saltxt").GetComponent<Text>().text = "зарплата/ч:  " + World.count.pricetxt(World.count.getSalary());
            }
        }

    }

    public void ItemUpdate(int number)
    {
        // Rebuilt here so that a building bought after Start unlocks its entry on the next call.
        RequiredBuild = new int[] { 1, World.count.Build2, World.count.Build3, World.count.Build4, World.count.Build4, World.count.Build5 };
        if (Load.TrVersion == TransportVersion.New)
        {
            // number == 0 unlocks the first entry regardless of the table.
            if (RequiredBuild[number] > 0 || number == 0)
            {
                Transports[number].GetComponent<TransportItem>().Unlocked();
               // Sprites load from Resources at "Transport/0" through "Transport/5", matching the
               // 0-based number.
               Transports[number].transform.Find("Center").Find("Train").GetComponent<Image>().sprite = Resources.Load<Sprite>("Transport/" + number);

                if (Application.systemLanguage == SystemLanguage.Russian
                    || Application.systemLanguage == SystemLanguage.Belarusian
                    || Application.systemLanguage == SystemLanguage.Ukrainian)
                {
                    Transports[number].transform.Find("Top").Find("NameFon").Find("Name").GetComponent<Text>().text = RusNames[number];
                    Transports[number].transform.Find("Bot").Find("Price").GetComponent<Text>().text = "цена:" + ConvertHelper.GetStringMoney(World.count.Transports[number].GetPrice());
                    Transports[number].transform.Find("Bot").Find("Revenue").GetComponent<Text>().text = "доход:" + ConvertHelper.GetStringMoney(World.count.Transports[number].GetIncome());
                    Transports[number].transform.Find("Bot").Find("Lvl").GetComponent<Text>().text = "количество:" + World.count.Transports[number].Lvl;
                    Transports[number].transform.Find("Bot").Find("Employees").GetComponent<Text>().text = "сотрудники:" + World.count.Transports[number].GetEmployees();
                }
                else
                {
                    Transports[number].transform.Find("Top").Find("NameFon").Find("Name").GetComponent<Text>().text = Names[number];
                    Transports[number].transform.Find("Bot").Find("Price").GetComponent<Text>().text = "price:" + ConvertHelper.GetStringMoney(World.count.Transports[number].GetPrice());
                    Transports[number].transform.Find("Bot").Find("Revenue").GetComponent<Text>().text = "revenue:" + ConvertHelper.GetStringMoney(World.count.Transports[number].GetIncome());
                    Transports[number].transform.Find("Bot").Find("Lvl").GetComponent<Text>().text = "number:" + World.count.Transports[number].Lvl;
                    Transports[number].transform.Find("Bot").Find("Employees").GetComponent<Text>().text = "employees:" + World.count.Transports[number].GetEmployees();
                }
                // The manager button stays enabled only until this entry's Manager flag is set.
                Transports[number].transform.Find("Bot").Find("Manager").GetComponent<Button>().interactable = !World.count.Transports[number].Manager;
            }
            else
            {
                Transports[number].GetComponent<TransportItem>().Locked();
                // The English requirement is written first and overwritten for Russian-family
                // languages, as with the other labels.
                Transports[number].transform.Find("Lock").Find("RequiredText").GetComponent<Text>().text = "Required:" + RequiredNames[number];

                if (Application.systemLanguage == SystemLanguage.Russian
                    || Application.systemLanguage == SystemLanguage.Belarusian
                    || Application.systemLanguage == SystemLanguage.Ukrainian)
                {
                    Transports[number].transform.Find("Lock").Find("RequiredText").GetComponent<Text>().text = "Требуется:" + RequiredRusNames[number];
                }
            }
        }
        else if (Load.TrVersion == TransportVersion.Old)
        {
            if (RequiredBuild[number] > 0 || number == 0)
            {
               // In the Old layout the English labels are written first, including the employee
               // text that the locked branch blanks, and then replaced for the Russian-family languages.
               Transports[number].transform.Find("lvl" + (number + 1)).GetComponent<Text>().text = World.count.Transports[number].Lvl.ToString();
                Transports[number].transform.Find("price" + (number + 1)).GetComponent<Text>().text = "price:  " + ConvertHelper.GetStringMoney(World.count.Transports[number].GetPrice());
                Transports[number].transform.Find("revenue" + (number + 1)).GetComponent<Text>().text = "revenue/s:  " + ConvertHelper.GetStringMoney(World.count.Transports[number].GetIncome());
                Transports[number].transform.Find("employ" + (number + 1)).GetComponent<Text>().text = "employees:  " + World.count.Transports[number].GetEmployees();
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
                {
                    Transports[number].transform.Find("price" + (number + 1)).GetComponent<Text>().text = "цена:  " + ConvertHelper.GetStringMoney(World.count.Transports[number].GetPrice());
                    Transports[number].transform.Find("revenue" + (number + 1)).GetComponent<Text>().text = "доход/с:  " + ConvertHelper.GetStringMoney(World.count.Transports[number].GetIncome());
                    Transports[number].transform.Find("employ" + (number + 1)).GetComponent<Text>().text = "сотрудники:  " + World.count.Transports[number].GetEmployees();
                }
                // Old-layout plus icons appear only once Lvl is above zero, the same test
                // Transport applies before opening the panel.
                if (World.count.Transports[number].Lvl > 0)
                {
                    PlusesImg[number].SetActive(true);
                }
                else
                {
                    PlusesImg[number].SetActive(false);
                }
            }
            else
            {
                // The locked Old branch looks these labels up by name across the whole scene, not
                // under the card. It blanks price and employees and puts the requirement in the
                // revenue label.
                GameObject.Find("price" + (number + 1)).GetComponent<Text>().text = " ";
                GameObject.Find("revenue" + (number + 1)).GetComponent<Text>().text = "Required:\n" + RequiredNames[number];
                GameObject.Find("employ" + (number + 1)).GetComponent<Text>().text = " ";

                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
                {
                    GameObject.Find("revenue" + (number + 1)).GetComponent<Text>().text = "Требуется:\n" + RequiredRusNames[number];
                }
            }
        }
    }

    public void up()
    {
        // Redraws every card, in array order, through ItemUpdate.
        for (int i = 0; i < Transports.Length; i++)
        {
            ItemUpdate(i);
        }
    }

    /// <summary>
    /// Only the tab captions change here; for other languages, the scene's own captions stay.
    /// </summary>
    private void lang()
    {
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            GameObject.Find("builtxt").GetComponent<Text>().text = "здания";
            GameObject.Find("transtxt").GetComponent<Text>().text = "транспорт";
            GameObject.Find("imprtxt").GetComponent<Text>().text = "улучшения";
        }
    }
}
