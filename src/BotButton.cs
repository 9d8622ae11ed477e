/*
 * Drives a bar of continent buttons on a map screen. A click compares the employee count from
 * World with a threshold for that continent and either opens the continent's panel or shows a
 * requirement window with the needed count. Opening a continent runs cl, which hides every window
 * and continent panel, then provbut, which gives each button whose threshold is met its unlocked
 * sprite; the clicked button then gets its selected sprite. The first time a continent opens, each
 * region's sprites are loaded from Resources, and a flag in World stops this from happening again.
 * World.mat holds the selected continent name shown in the top label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms.GameCenter;
using Facebook.Unity;
using UnityEngine.Events;
using Firebase;
using Firebase.RemoteConfig;

/// <summary>
/// The same script can sit on each button, since OnMouseUpAsButton chooses its action from the name
/// of the GameObject it is attached to.
/// </summary>
public class BotButton : MonoBehaviour {
    /// <summary>
    /// The sprites ending in 2 mark a button as unlocked and are set by provbut; the sprites ending
    /// in 3 mark the button of the open continent. SA2 is also set by cl.
    /// </summary>
    public Sprite NA2,NA3,SA2,SA3,Asia2,Asia3,Europe2,Europe3,Ocenia2,Oceania3,Africa2,Africa3;
    /// <summary>
    /// Continent panel roots. After cl hides all of them, a successful click activates exactly one.
    /// </summary>
    public GameObject Africa, NA, SA, Asia, Oceania, Europe;
    /// <summary>
    /// Windows that cl and the locked branches hide. windowNeed is the requirement popup that shows
    /// how many employees are needed.
    /// </summary>
    public GameObject Improve,Transport, Window,Builds,windowNeed;
    /// <summary>
    /// Label that shows World.mat, the name of the selected continent.
    /// </summary>
    public Text top;
    

  // Start is called before the first frame update
    void Start()
    {
        // Replaces any inspector value with the Transport reference held by AdditionalWindows on
        // the object named "Camera". GameObject.Find only returns active objects, so "Camera" must
        // be active when Start runs.
        Transport = GameObject.Find("Camera").GetComponent<AdditionalWindows>().Transport;
        

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Unity calls this when the mouse is released over the same collider it was pressed on, so the
    /// button needs a collider.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        // The whole click is ignored while either help overlay on First or the manager buy window
        // is active in the hierarchy.
        if (!GameObject.Find("Camera").GetComponent<First>().HelpMap.activeInHierarchy && !GameObject.Find("Camera").GetComponent<First>().HelpTr.activeInHierarchy && !GameObject.Find("Camera").GetComponent<AdditionalWindows>().ManagerBuyWindow.activeInHierarchy)
        {
        
        // Only but1 to but6 and YesNeed are handled; a click on an object with any other name does
        // nothing.
        switch (gameObject.name)
        {
            case "but1":
                // Africa needs 40000 employees. With 35000, for example, the else branch runs and
                // the popup shows "40.000  employees".
                if (World.getEmpLong() >= 40000)
                {
                    gameObject.GetComponent<Animation>().Play();
                    // cl hides every panel, including the one open before this click, so only
                    // Africa is active after the next lines. provbut then repaints the unlocked
                    // buttons.
                    cl();
                    provbut();
                    Africa.SetActive(true);
                    // A value of 0 means the Africa region sprites have not been loaded yet. They
                    // are loaded once, and the flag is then set to 1.
                    if (World.AfricaOpen == 0)
                    {
                        foreach (var i in World.Africa)
                        {
                            // Each region's Image gets the sprite whose resource name equals the
                            // region's Name, and its SpriteRenderer gets the sprite named with "1"
                            // appended. The region objects must be active for GameObject.Find to
                            // see them, which is why the panel is activated first.
                            GameObject.Find(i.Name).GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>(i.Name));
                            GameObject.Find(i.Name).GetComponent<SpriteRenderer>().sprite = Instantiate(Resources.Load<Sprite>(i.Name + "1"));
                            // For a region with Open above 0, the Image is given the
                            // SpriteRenderer's sprite, so the SpriteRenderer holds the opened look
                            // until it is needed.
                            if (i.Open > 0)
                            {
                                GameObject.Find(i.Name).GetComponent<Image>().sprite = GameObject.Find(i.Name).GetComponent<SpriteRenderer>().sprite;
                            }
                        }
                        World.AfricaOpen = 1;
                    }
                    // World.mat is set before the label reads it.
                    World.mat = "Africa";
                    top.text = World.mat;
                    // Set after provbut, which would otherwise leave this button with Africa2.
                    GameObject.Find("but1").GetComponent<Image>().sprite = Africa3;
                }
                else
                {
                    // Locked branch. The open continent panel stays as it is, and the label shows
                    // the current World.mat again. The other windows are hidden and the popup is
                    // shown.
                    top.text = World.mat;
                    GameObject.Find("Camera").GetComponent<First>().Plus.SetActive(false);
                    GameObject.Find("Camera").GetComponent<AdditionalWindows>().Skills.SetActive(false);
                    GameObject.Find("Camera").GetComponent<AdditionalWindows>().Emp.SetActive(false);
                    Transport.SetActive(false);
                    Builds.SetActive(false);
                    Improve.SetActive(false);
                    Window.SetActive(false);
                    windowNeed.SetActive(true);
                    // The English text is written first. For Russian, Belarusian or Ukrainian
                    // system languages, both labels are then overwritten with Russian text.
                    GameObject.Find("NeedCount").GetComponent<Text>().text = "40.000" + " " + " employees";
                        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
                        {
                            GameObject.Find("Needtxt").GetComponent<Text>().text = "требуется:";
                            GameObject.Find("NeedCount").GetComponent<Text>().text = "40.000" + " " + " сотрудников";
                        }
                }
                    // Runs in both branches, so the home button always gets the Home sprite from
                    // its MapAmerica component.
                    GameObject.Find("buthome").GetComponent<Image>().sprite = GameObject.Find("buthome").GetComponent<MapAmerica>().Home;
                    break;
            // South America has no employee threshold and no one-time sprite loading, so it always
            // opens.
            case "but2":
                gameObject.GetComponent<Animation>().Play();
                    cl();
                provbut();
                SA.SetActive(true);
                World.mat = "South America";
                    top.text = World.mat;
                // Replaces the SA2 sprite that cl just set.
                GameObject.Find("but2").GetComponent<Image>().sprite = SA3;
                    GameObject.Find("buthome").GetComponent<Image>().sprite = GameObject.Find("buthome").GetComponent<MapAmerica>().Home;
                    break;
            case "but3":
                // Oceania needs 30000 employees. Apart from its threshold, text, flag and sprites,
                // this case follows the same steps as the Africa case.
                if (World.getEmpLong() >= 30000)
                {
                    gameObject.GetComponent<Animation>().Play();
                    cl();
                    provbut();
                    Oceania.SetActive(true);
                    if (World.OceaniaOpen == 0)
                    {
                        foreach (var i in World.Oceania)
                        {
                            GameObject.Find(i.Name).GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>(i.Name));
                            GameObject.Find(i.Name).GetComponent<SpriteRenderer>().sprite = Instantiate(Resources.Load<Sprite>(i.Name + "1"));
                            if (i.Open > 0)
                            {
                                GameObject.Find(i.Name).GetComponent<Image>().sprite = GameObject.Find(i.Name).GetComponent<SpriteRenderer>().sprite;
                            }
                        }
                        World.OceaniaOpen = 1;
                    }
                    World.mat = "Oceania";
                    top.text = World.mat;
                    GameObject.Find("but3").GetComponent<Image>().sprite = Oceania3;
                }
                else
                {
                    top.text = World.mat;
                    GameObject.Find("Camera").GetComponent<First>().Plus.SetActive(false);
                    GameObject.Find("Camera").GetComponent<AdditionalWindows>().Skills.SetActive(false);
                    GameObject.Find("Camera").GetComponent<AdditionalWindows>().Emp.SetActive(false);
                    Transport.SetActive(false);
                    Builds.SetActive(false);
                    Improve.SetActive(false);
                    Window.SetActive(false);
                        windowNeed.SetActive(true);
                        GameObject.Find("NeedCount").GetComponent<Text>().text = "30.000" + " " + " employees";
                        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
                        {
                            GameObject.Find("Needtxt").GetComponent<Text>().text = "требуется:";
                            GameObject.Find("NeedCount").GetComponent<Text>().text = "30.000" + " " + " сотрудников";
                        }
                }
                    GameObject.Find("buthome").GetComponent<Image>().sprite = GameObject.Find("buthome").GetComponent<MapAmerica>().Home;
                    break;
            case "but4":
                // Asia needs 70000 employees, the highest threshold.
                if (World.getEmpLong() >= 70000)
                {
                    gameObject.GetComponent<Animation>().Play();
                    cl();
                    provbut();
                    Asia.SetActive(true);
                    if (World.AsiaOpen == 0)
                    {
                        foreach (var i in World.Asia)
                        {
                            GameObject.Find(i.Name).GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>(i.Name));
                            GameObject.Find(i.Name).GetComponent<SpriteRenderer>().sprite = Instantiate(Resources.Load<Sprite>(i.Name + "1"));
                            if (i.Open > 0)
                            {
                                GameObject.Find(i.Name).GetComponent<Image>().sprite = GameObject.Find(i.Name).GetComponent<SpriteRenderer>().sprite;
                            }
                        }
                        World.AsiaOpen = 1;
                    }
                    World.mat = "Asia";
                    top.text = World.mat;
                    GameObject.Find("but4").GetComponent<Image>().sprite = Asia3;
                }
                else
                {
                    top.text = World.mat;
                    GameObject.Find("Camera").GetComponent<First>().Plus.SetActive(false);
                    GameObject.Find("Camera").GetComponent<AdditionalWindows>().Skills.SetActive(false);
                    GameObject.Find("Camera").GetComponent<AdditionalWindows>().Emp.SetActive(false);
                    Transport.SetActive(false);
                    Builds.SetActive(false);
                    Improve.SetActive(false);
                    Window.SetActive(false);
                        windowNeed.SetActive(true);
                        GameObject.Find("NeedCount").GetComponent<Text>().text = "70.000" + " " + " employees";
                        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
                        {
                            GameObject.Find("Needtxt").GetComponent<Text>().text = "требуется:";
                            GameObject.Find("NeedCount").GetComponent<Text>().text = "70.000" + " " + " сотрудников";
                        }
                }
                    GameObject.Find("buthome").GetComponent<Image>().sprite = GameObject.Find("buthome").GetComponent<MapAmerica>().Home;
                    break;
            case "but5":
                // North America needs 8000 employees, the lowest threshold.
                if (World.getEmpLong() >= 8000)
                {
                    gameObject.GetComponent<Animation>().Play();
                    cl();
                    provbut();
                    NA.SetActive(true);
                    if (World.NAOpen == 0)
                    {
                        foreach (var i in World.NA)
                        {
                            GameObject.Find(i.Name).GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>(i.Name));
                            GameObject.Find(i.Name).GetComponent<SpriteRenderer>().sprite = Instantiate(Resources.Load<Sprite>(i.Name + "1"));
                            // Alaska is not taken from World.NA. It is reset here once for each
                            // entry, then recomputed a few lines below, so only the last pass
                            // decides its state.
                            GameObject.Find("Alaska").GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>("Alaska"));
                            GameObject.Find("Alaska").GetComponent<SpriteRenderer>().sprite = Instantiate(Resources.Load<Sprite>("Alaska1"));
                            if (i.Open > 0)
                            {
                                GameObject.Find(i.Name).GetComponent<Image>().sprite = GameObject.Find(i.Name).GetComponent<SpriteRenderer>().sprite;
                            }
                            // Alaska takes its opened sprite when the USA Image already holds the
                            // USA SpriteRenderer's sprite, which is the state the Open check above
                            // produces. The objects named "USA" and "Alaska" must exist and be
                            // active.
                            if (GameObject.Find("USA").GetComponent<Image>().sprite == GameObject.Find("USA").GetComponent<SpriteRenderer>().sprite)
                            {
                                GameObject.Find("Alaska").GetComponent<Image>().sprite = GameObject.Find("Alaska").GetComponent<SpriteRenderer>().sprite;
                            }
                        }
                        World.NAOpen = 1;
                    }
                    World.mat = "North America";
                    top.text = World.mat;
                    GameObject.Find("but5").GetComponent<Image>().sprite = NA3;
                }
                else
                {
                    top.text = World.mat;
                    GameObject.Find("Camera").GetComponent<First>().Plus.SetActive(false);
                    GameObject.Find("Camera").GetComponent<AdditionalWindows>().Skills.SetActive(false);
                    GameObject.Find("Camera").GetComponent<AdditionalWindows>().Emp.SetActive(false);
                    Transport.SetActive(false);
                    Builds.SetActive(false);
                    Improve.SetActive(false);
                    Window.SetActive(false);
                        windowNeed.SetActive(true);
                        GameObject.Find("NeedCount").GetComponent<Text>().text = "8.000" + " " + " employees";
                            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
                            {
                                GameObject.Find("Needtxt").GetComponent<Text>().text = "требуется:";
                                GameObject.Find("NeedCount").GetComponent<Text>().text = "8.000" + " " + " сотрудников";
                            }
                }
                    GameObject.Find("buthome").GetComponent<Image>().sprite = GameObject.Find("buthome").GetComponent<MapAmerica>().Home;
                    break;
            case "but6":
                // Europe needs 12000 employees.
                if (World.getEmpLong() >= 12000)
                {
                    gameObject.GetComponent<Animation>().Play();
                    cl();
                    provbut();
                    Europe.SetActive(true);
                    if (World.EuropeOpen == 0)
                    {
                        foreach (var i in World.Europe)
                        {
                            GameObject.Find(i.Name).GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>(i.Name));
                            GameObject.Find(i.Name).GetComponent<SpriteRenderer>().sprite = Instantiate(Resources.Load<Sprite>(i.Name + "1"));
                            if (i.Open > 0)
                            {
                                GameObject.Find(i.Name).GetComponent<Image>().sprite = GameObject.Find(i.Name).GetComponent<SpriteRenderer>().sprite;
                            }
                        }
                        World.EuropeOpen = 1;
                    }
                    World.mat = "Europe";
                    top.text = World.mat;
                    GameObject.Find("but6").GetComponent<Image>().sprite = Europe3;
                }
                else
                {
                    top.text = World.mat;
                    GameObject.Find("Camera").GetComponent<First>().Plus.SetActive(false);
                    GameObject.Find("Camera").GetComponent<AdditionalWindows>().Skills.SetActive(false);
                    GameObject.Find("Camera").GetComponent<AdditionalWindows>().Emp.SetActive(false);
                    Transport.SetActive(false);
                    Builds.SetActive(false);
                    Improve.SetActive(false);
                    Window.SetActive(false);
                        windowNeed.SetActive(true);
                        GameObject.Find("NeedCount").GetComponent<Text>().text = "12.000" + " " + " employees";
                            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
                            {
                                GameObject.Find("Needtxt").GetComponent<Text>().text = "требуется:";
                                GameObject.Find("NeedCount").GetComponent<Text>().text = "12.000" + " " + " сотрудников";
                            }
                }
                    GameObject.Find("buthome").GetComponent<Image>().sprite = GameObject.Find("buthome").GetComponent<MapAmerica>().Home;
                    break;
            // The popup's confirm button only closes the popup. Panels and labels stay as they
            // are.
            case "YesNeed":
                windowNeed.SetActive(false);
                break;
        }
        }
    }
    /// <summary>
    /// Hides both AdditionalWindows panels, the popup, the local windows, all six continent panels
    /// and First.Plus. It then resets the sprite of the South America button and the home button.
    /// </summary>
    private void cl() {
        GameObject.Find("Camera").GetComponent<AdditionalWindows>().Skills.SetActive(false);
        GameObject.Find("Camera").GetComponent<AdditionalWindows>().Emp.SetActive(false);
        windowNeed.SetActive(false);
        Transport.SetActive(false);
        Builds.SetActive(false);
        Improve.SetActive(false);
        Window.SetActive(false);
        Africa.SetActive(false);
        Asia.SetActive(false);
        NA.SetActive(false);
        SA.SetActive(false);
        Oceania.SetActive(false);
        Europe.SetActive(false);
        GameObject.Find("Camera").GetComponent<First>().Plus.SetActive(false);
        // provbut never touches but2, so its unselected sprite is restored here.
        GameObject.Find("but2").GetComponent<Image>().sprite = SA2;
        // Buttons whose thresholds are met get their unlocked sprite back, which clears the
        // selected sprite from any previously open continent.
        provbut();
        GameObject.Find("buthome").GetComponent<Image>().sprite = GameObject.Find("buthome").GetComponent<MapAmerica>().Home;
    }
   /// <summary>
   /// The checks are nested in ascending order (8000, 12000, 30000, 40000, 70000), so each one is
   /// reached only when all lower ones pass. With 35000 employees, but5, but6 and but3 get their
   /// unlocked sprites, while but1 and but4 keep whatever sprite they already had, because this
   /// method never sets a locked sprite.
   /// </summary>
   public  void provbut() {
        if (World.getEmpLong() >= 8000)
        {//NA
            GameObject.Find("but5").GetComponent<Image>().sprite = NA2;
            if (World.getEmpLong() >= 12000)
            {
                GameObject.Find("but6").GetComponent<Image>().sprite = Europe2;
                if (World.getEmpLong() >= 30000)
                {
                    GameObject.Find("but3").GetComponent<Image>().sprite = Ocenia2;
                    if (World.getEmpLong() >= 40000)
                    {
                        GameObject.Find("but1").GetComponent<Image>().sprite = Africa2;
                        if (World.getEmpLong() >= 70000)
                        {
                            GameObject.Find("but4").GetComponent<Image>().sprite = Asia2;
                        }
                    }
                }
            }
        }
    }
}
