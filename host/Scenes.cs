// The scenes the game's scripts expect, built in code since the Unity scenes are not in the project:
// "Load", "First" (New transport layout) and "OldFirst" (Old layout). Each holds only what the
// scripts need: the objects that carry them with their inspector fields set, the panels and
// containers they switch, the tags they look for and the Buttons wired as the inspector would.
// Every other label and picture is a blank placeholder that the engine stand-in makes on demand.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builds the game's scenes as trees of GameObjects. Each builder is registered under a scene
    /// name, and Engine runs it when that scene loads. Within a scene, the objects are made first
    /// and the scripts are added after, so a script's fields can point at objects made anywhere in
    /// that scene.
    /// </summary>
    static class Scenes
    {
        /// <summary>
        /// Program.Run calls this before its first SceneManager.LoadScene. First and OldFirst share
        /// one builder and differ only in the transport screen.
        /// </summary>
        public static void Register()
        {
            // Load holds one object, which carries the Load script and nothing else.
            Engine.RegisterScene("Load", () => Add<Load>(Make("Load")));
            Engine.RegisterScene("First", () => Build(TransportVersion.New));
            Engine.RegisterScene("OldFirst", () => Build(TransportVersion.Old));
        }

        static void Build(TransportVersion layout)
        {
            // The objects first, in the order GameObject.Find meets them: the map's ContentNA before
            // the panels' ones, the country window's Yes before the controller window's, the
            // buildings' BuildAd1 before the others', the employees' labels before the shop's.
            var camera = Make("Camera");
            // The header label is kept because MapAmerica, BotButton and FirstBot each get it as
            // their top field. MoneyText is made but handed to no script here.
            var top = Label("TopText");
            Label("MoneyText");
            // Only SA starts active, which matches FirstBot's Mapbut opening the map on South
            // America; the other five continents stay hidden until a continent button shows them.
            var content = Make("ContentNA");
            var SA = Make("SA", content);
            var NA = Make("NA", content, false);
            var Europe = Make("Europe", content, false);
            var Asia = Make("Asia", content, false);
            var Oceania = Make("Oceania", content, false);
            var Africa = Make("Africa", content, false);
            // Maps each continent object to its countries, so every country gets an object under
            // its continent. For example, a country that World.NAAdd lists becomes the path NA/
            // followed by its Name.
            var continents = new Dictionary<GameObject, List<Country>>
            {
                [SA] = Listed(World.SAAdd, World.SA), [NA] = Listed(World.NAAdd, World.NA),
                [Europe] = Listed(World.EuropeAdd, World.Europe), [Asia] = Listed(World.AsiaAdd, World.Asia),
                [Oceania] = Listed(World.OceaniaAdd, World.Oceania), [Africa] = Listed(World.AfricaAdd, World.Africa),
            };
            var countries = continents.SelectMany(c => c.Value.Select(country => Make(country.Name, c.Key))).ToList();
            // Alaska is an extra child of NA with an Image and a SpriteRenderer but no script.
            var alaska = Make("Alaska", NA);
            alaska.AddComponent<Image>();
            alaska.AddComponent<SpriteRenderer>();
            var Fon = Make("Fon");
            for (var i = 1; i <= 10; i++) Label("txt" + i, Fon);
            var FirstBottom = Make("FirstBottom");
            // These three names are the cases FirstBot switches on; a button with any other name
            // would do nothing when tapped.
            var firstButtons = new[] { "Mapbut", "AdBut", "Buybut" }.Select(n => Make(n, FirstBottom)).ToList();
            Labels(FirstBottom, "Rtxt", "Achtxt", "Maptxt", "facetxt", "Adtxt", "Ratetxt", "buytxt");
            // The map bar starts hidden. FirstBot's Mapbut shows it and hides FirstBottom and Fon.
            var MapBottom = Make("MapBottom", null, false);
            // but1 to but6 each get BotButton; FirstBot finds but2 by name to select South
            // America.
            var continentButtons = Enumerable.Range(1, 6).Select(i => Make("but" + i, MapBottom)).ToList();
            var zoom = new[] { "masplus", "masminus", "OfficeButton" }.Select(n => Make(n, MapBottom)).ToList();
            var home = Make("buthome", MapBottom);
            var window = Make("window", null, false);
            Labels(window, "NameCountry", "PriceCountry");
            var countryYes = Make("Yes", window);
            var countryNo = Make("No", window);
            var windowNeed = Make("windowNeed", null, false);
            Labels(windowNeed, "NeedCount", "Needtxt");
            var yesNeed = Make("YesNeed", windowNeed);

            // The last argument sets the tag. Builds, Improve and Transport all start hidden, so
            // their children are not active in the hierarchy until a script shows the panel.
            var Builds = Make("Builds", null, false, "Builds");
            var buildButtons = new List<GameObject>();
            // For each n this makes Builds/Scroll View/Viewport/ContentNA/Buildn holding
            // BuildBuyn, BuildAdn and three labels. For n = 3, the labels BuildLvl3, BuildPrice3
            // and BuildAdPrice3 are stored under the keys t3, price3 and ad3.
            var buildLabels = Rows(Content(Builds, "ContentNA"), "Build", buildButtons, 1, 2, 3, 4, 5);
            var Improve = Make("Improve", null, false, "Improve");
            var improveButtons = new List<GameObject>();
            // Improve and Plus reuse the Build prefix, so their rows carry the same names as
            // Builds' rows, each under its own panel.
            var improveLabels = Rows(Content(Improve, "ContentNA"), "Build", improveButtons, 1, 2, 3, 4, 5);
            var Transport = Make("Transport", null, false, "Transport");
            var list = Content(Transport, "Content");
            Labels(Transport, "Revtxt", "Saltxt");
            // The New layout names the six cards Item1 to Item6 and the Old layout names them tr1
            // to tr6; every card is tagged TransportItem.
            var items = Enumerable.Range(1, 6).Select(i => Make((layout == TransportVersion.New ? "Item" : "tr") + i, list, true, "TransportItem")).ToList();
            var Plus = Make("Plus", null, false);
            var plusButtons = new List<GameObject>();
            var plusLabels = Rows(Content(Plus, "ContentNA"), "Build", plusButtons, 1, 2, 3, 4, 5);
            // The order here matters: bars[0] is Builds' ImageB, bars[1] is Improve's ImageI and
            // bars[2] is Transport's ImageT, and the panels object below depends on it.
            var bars = new[] { Make("ImageB", Builds), Make("ImageI", Improve), Make("ImageT", Transport) };
            // Each bar gets the same three labels and three tab buttons, so tabs holds nine
            // buttons, three per bar in bar order.
            var tabs = bars.SelectMany(bar =>
            {
                Labels(bar, "builtxt", "transtxt", "imprtxt");
                return new[] { "butbui", "butimpr", "buttrans" }.Select(n => Make(n, bar));
            }).ToList();

            var Skills = Make("Skills", null, false, "Skills");
            var scrollSkills = Make("ScrollSkills", Skills);
            Labels(scrollSkills, "Employ1", "SkillsNav1");
            // skillBars holds ScrollSkills followed by s1prog to s5prog; each of them gets a
            // Skills script that points at the Skills panel.
            var skillBars = new List<GameObject> { scrollSkills };
            for (var i = 1; i <= 5; i++)
            {
                Labels(scrollSkills, "s" + i + "txt", "s" + i + "lvl", "SkillName" + i, "SkillBoost" + i);
                skillBars.Add(Make("s" + i + "prog", scrollSkills));
                Make("s" + i + "ProgFon", scrollSkills).AddComponent<Image>();
            }
            var empbut = Make("Empbut", Skills);
            var Emp = Make("Emp", null, false, "Emp");
            var scrollEmp = Make("ScrollEmp", Emp);
            Labels(scrollEmp, "Employ", "SkillsNav", "EmpName2", "EmpBoost2", "EmpName3", "EmpBoost3", "EmpName4", "EmpBoost4", "EmpName6", "EmpBoost6");
            var staffButtons = new List<GameObject>();
            // Rows only makes a row container for the Build prefix, so these EmpBuyn, EmpAdn and
            // label objects sit directly in ScrollEmp. Because the staff rows skip 1 and 5, the
            // EmpBuy1 that FirstBot looks up by name exists only in the shop.
            var staffLabels = Rows(scrollEmp, "Emp", staffButtons, 2, 3, 4, 6);
            var skillsbut = Make("Skillsbut", Emp);
            var managerWindow = Make("ManagerBuyWindow", null, false);
            Labels(managerWindow, "Title", "Price");
            var managerYes = Make("Yes", managerWindow);
            var managerNo = Make("No", managerWindow);

            var Help = Make("Help", null, false);
            Label("Helptxt", Help);
            var HelpMap = Make("HelpMap", null, false);
            Label("HelptxtMap", HelpMap);
            var HelpTr = Make("HelpTr", null, false);
            Label("HelptxtTr", HelpTr);
            // ImageBuy is the shop panel; it becomes First's Buy field and every Buy script's IBuy
            // field.
            var shop = Make("ImageBuy", null, false);
            var shopButtons = Enumerable.Range(1, 6).Select(i =>
            {
                Labels(shop, "EmpName" + i, "EmpBoost" + i, "EmpPriceBuy" + i);
                return Make("EmpBuy" + i, shop);
            }).ToList();
            var windowAd = Make("windowAd", null, false);
            Labels(windowAd, "AdCount", "windowAdtxt");
            var adOk = Make("AdOk", windowAd);

            // Then the scripts, with the fields the inspector would set.
            Add<First>(camera, new { Africa, Asia, Oceania, NA, SA, Europe, Help, Buy = shop, windowNeed, HelpMap, HelpTr, Plus });
            Add<TransportController>(camera);
            // Vehicle reaches its card screen through the Camera's AdditionalWindows.Transport, so
            // this field must be the Transport panel, which gets TransportUpdate below.
            Add<AdditionalWindows>(camera, new { Transport, ManagerBuyWindow = managerWindow, Skills, Emp });
            Add<AppLovinListener>(camera);

            // Each sprite is a new Sprite that carries only its name, which is what the show
            // command prints for an Image.
            var sprites = Sprites("Home", "Back", "YesActive", "NoActive", "buyactive", "buynoactive", "adactive", "adnoactive", "act", "noact",
                "NA2", "NA3", "SA2", "SA3", "Asia2", "Asia3", "Europe2", "Europe3", "Ocenia2", "Oceania3", "Africa2", "Africa3");
            home.AddComponent<Image>().sprite = (Sprite)sprites["Home"];
            // The keys are MapAmerica field names. Add sets each one by reflection, so a key with
            // no public field of that name makes GetField return null and SetValue throw.
            var map = new Dictionary<string, object>
            {
                ["window"] = window, ["Improve"] = Improve, ["Transport"] = Transport, ["Build"] = Builds, ["MapBottom"] = MapBottom,
                ["FirstBottom"] = FirstBottom, ["Africa"] = Africa, ["Fon"] = Fon, ["NA"] = NA, ["SA"] = SA, ["Asia"] = Asia,
                ["Oceania"] = Oceania, ["Europe"] = Europe, ["top"] = top,
            };
            foreach (var name in new[] { "YesActive", "NoActive", "Back", "Home" }) map[name] = sprites[name];
            // MapAmerica goes on every country object and also on the country window's Yes and No
            // and on the home button. None of these get a Button, so they act only through
            // OnMouseDown and OnMouseUpAsButton.
            foreach (var country in countries.Append(countryYes).Append(countryNo).Append(home))
            {
                Add<MapAmerica>(country, map);
            }
            // Only South America's countries get pictures. A country named X gets an Image loaded
            // from X and a SpriteRenderer loaded from X1.
            foreach (var country in continents[SA].Select(c => c.Name))
            {
                var shown = countries.First(o => o.name == country);
                shown.AddComponent<Image>().sprite = Resources.Load<Sprite>(country);
                shown.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(country + "1");
            }
            // These are BotButton's fields; the same dictionary is shared by but1 to but6 and by
            // YesNeed.
            var continentFields = new Dictionary<string, object>
            {
                ["Africa"] = Africa, ["NA"] = NA, ["SA"] = SA, ["Asia"] = Asia, ["Oceania"] = Oceania, ["Europe"] = Europe,
                ["Improve"] = Improve, ["Transport"] = Transport, ["Window"] = window, ["Builds"] = Builds, ["windowNeed"] = windowNeed, ["top"] = top,
            };
            foreach (var name in new[] { "NA2", "NA3", "SA2", "SA3", "Asia2", "Asia3", "Europe2", "Europe3", "Ocenia2", "Oceania3", "Africa2", "Africa3" })
                continentFields[name] = sprites[name];
            foreach (var button in continentButtons.Append(yesNeed)) Add<BotButton>(button, continentFields);
            foreach (var button in zoom) Add<mas>(button, new { Skills, back = sprites["Back"] });
            // The anonymous object's property names must equal FirstBot's field names exactly,
            // because Add looks each one up with GetField.
            foreach (var button in firstButtons.Append(adOk)) Add<FirstBot>(button, new { windowAd, MapBottom, FirstBottom, Fon, top });

            var panels = new { Improve, Builds, Transport, ImageI = bars[1], ImageT = bars[2], ImageB = bars[0] };
            // Navigate goes on the three panels first and then on all nine tab buttons, and each
            // copy gets the same six fields.
            foreach (var swiped in tabs.Prepend(Transport).Prepend(Improve).Prepend(Builds)) Add<Navigate>(swiped, panels);
            var updates = new Dictionary<string, object>();
            foreach (var name in new[] { "buyactive", "buynoactive", "adactive", "adnoactive" }) updates[name] = sprites[name];
            // Every row button and the Builds panel itself get a Building script, and all of them
            // share one label dictionary. Each script therefore receives all the labels from t1 to
            // ad5, not only its own row's.
            foreach (var button in buildButtons.Prepend(Builds)) Add<Building>(button, buildLabels);
            // updates holds only the four sprites that the update scripts share, so each script's
            // panel field is set on the returned script instead.
            Add<BuildingUpdate>(Builds, updates).Build = Builds;
            foreach (var button in improveButtons.Prepend(Improve)) Add<Improve>(button, improveLabels);
            Add<ImproveUpdate>(Improve, updates).Improve = Improve;
            foreach (var button in plusButtons.Prepend(Plus)) Add<Plus>(button, plusLabels);
            // PlusUpdate gets the sprites but no panel field.
            Add<PlusUpdate>(Plus, updates);
            foreach (var bar in skillBars) Add<Skills>(bar, new { skill = Skills });
            foreach (var button in new[] { empbut, skillsbut }) Add<FirstNavigate>(button, new { Emp, Skills });
            // EmployeesUpdate sits on ScrollEmp, not on the Emp panel that its Employees field
            // names.
            Add<EmployeesUpdate>(scrollEmp, updates).Employees = Emp;
            foreach (var button in staffButtons) Add<Employees>(button, staffLabels);
            var managerBuy = Add<ManagerBuyWindow>(managerWindow, new { Window = managerWindow });
            // Unlike the country window's Yes and No, these get real Buttons. Program.Press
            // invokes a Button only on a zero-length press, and only when it is interactable.
            Click(managerYes, managerBuy.Yes);
            Click(managerNo, managerBuy.No);
            shop.AddComponent<PurchaseManager>();
            foreach (var button in shopButtons) Add<Buy>(button, new { IBuy = shop });

            var transport = Add<TransportUpdate>(Transport, new { tr = Transport, act = sprites["act"], noact = sprites["noact"] });
            // In the Old layout, PlusesImg receives the six plusn objects in card order, with n
            // counting from 1.
            if (layout == TransportVersion.New) NewLayout(items, HelpTr);
            else transport.PlusesImg = items.Select((item, i) => OldLayout(item, i + 1)).ToArray();
        }

        /// <summary>The New layout's cards and the tutorial that walks through the first one.</summary>
        static void NewLayout(List<GameObject> items, GameObject HelpTr)
        {
            // Each card gets Top, Center, Bot and a hidden Lock. A tap on Center plays the card,
            // and Bot holds the Buy, Manager and Upgrade buttons.
            foreach (var item in items)
            {
                var card = Add<TransportItem>(item, new { Top = Make("Top", item), Center = Make("Center", item), Bot = Make("Bot", item), Lock = Make("Lock", item, false) });
                Click(card.Center, card.Play);
                Click(Make("Buy", card.Bot), card.Buy);
                Click(Make("Manager", card.Bot), card.ManagerBuy);
                Click(Make("Upgrade", card.Bot), card.Upgrade);
            }
            // Only green1 and buy start visible. Fon is given the Image component, not the HelpFon
            // object.
            var help = Add<HelpTransport>(HelpTr, new
            {
                green1 = Make("green1", HelpTr), green2 = Make("green2", HelpTr, false), green3 = Make("green3", HelpTr, false),
                buy = Make("buy", HelpTr), center = Make("center", HelpTr, false), manager = Make("manager", HelpTr, false),
                Fon = Make("HelpFon", HelpTr).AddComponent<Image>(),
            });
            // Tapping buy, center and manager advances the tutorial through Help2, Help3 and
            // Help4.
            Click(help.buy, help.Help2);
            Click(help.center, help.Help3);
            Click(help.manager, help.Help4);
        }

        /// <summary>An Old layout line: its buy button, its labels and its upgrades button.</summary>
        static GameObject OldLayout(GameObject item, int number)
        {
            Labels(item, "lvl" + number, "price" + number, "revenue" + number, "employ" + number);
            // transbuyn and plusn both carry the Transport script, and neither gets any fields
            // set.
            Add<Transport>(Make("transbuy" + number, item));
            var plus = Make("plus" + number, item);
            Add<Transport>(plus);
            return plus;
        }

        /// <summary>Rows of buy and ad buttons with the labels of their level and prices, as Building, Improve, Plus and Employees name them.</summary>
        static Dictionary<string, object> Rows(GameObject content, string prefix, List<GameObject> buttons, params int[] numbers)
        {
            var labels = new Dictionary<string, object>();
            foreach (var n in numbers)
            {
                // Only the Build prefix gets a per-row Buildn container; other prefixes put the
                // row's objects straight into content.
                var row = prefix == "Build" ? Make("Build" + n, content) : content;
                buttons.Add(Make(prefix + "Buy" + n, row));
                buttons.Add(Make(prefix + "Ad" + n, row));
                labels["t" + n] = Label(prefix + "Lvl" + n, row);
                labels["price" + n] = Label(prefix + "Price" + n, row);
                labels["ad" + n] = Label(prefix + "AdPrice" + n, row);
            }
            return labels;
        }

        /// <summary>
        /// Returns the innermost object of panel/Scroll View/Viewport/name, so the caller's rows or
        /// cards go there.
        /// </summary>
        static GameObject Content(GameObject panel, string name) => Make(name, Make("Viewport", Make("Scroll View", panel)));

        /// <summary>A continent's countries as World lists them, leaving the list for First.Awake to fill.</summary>
        static List<Country> Listed(Action add, List<Country> list)
        {
            // add appends the continent's countries to the World list. The copy keeps them, and
            // clearing leaves the list empty for First.Awake to fill.
            add();
            var countries = list.ToList();
            list.Clear();
            return countries;
        }

        static Dictionary<string, object> Sprites(params string[] names) => names.ToDictionary(n => n, n => (object)new Sprite { name = n });

        /// <summary>
        /// The parent is set before SetActive, so an inactive object also hides everything made
        /// under it later. A tag is set only when one is given.
        /// </summary>
        static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null)
        {
            var made = new GameObject(name);
            made.transform.parent = parent?.transform;
            if (tag != null) made.tag = tag;
            made.SetActive(active);
            return made;
        }

        /// <summary>
        /// Returns the Text component so that Rows can store it as a script field.
        /// </summary>
        static Text Label(string name, GameObject parent = null) => Make(name, parent).AddComponent<Text>();

        static void Labels(GameObject parent, params string[] names)
        {
            foreach (var name in names) Label(name, parent);
        }

        /// <summary>
        /// Each call adds another Button, but Program.Press only ever uses the first Button on an
        /// object.
        /// </summary>
        static void Click(GameObject target, UnityAction action) => target.AddComponent<Button>().onClick.AddListener(action);

        /// <summary>Adds a script and sets its fields, given as a dictionary or as an object's properties.</summary>
        static T Add<T>(GameObject target, object fields = null) where T : Component, new()
        {
            // If fields is null, the script is added with no fields set.
            var script = target.AddComponent<T>();
            // A dictionary is used as given; any other object contributes its public properties by
            // name. For example, new { IBuy = shop } sets Buy.IBuy to shop.
            var values = fields as IDictionary<string, object> ?? fields?.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(fields));
            // GetField finds only public fields, and SetValue throws when a value's type cannot be
            // assigned to the field.
            foreach (var pair in values ?? new Dictionary<string, object>()) typeof(T).GetField(pair.Key).SetValue(script, pair.Value);
            return script;
        }
    }
}
