/*
 * Handles taps on the world map's country shapes, the shared purchase window and the home button;
 * the name of the object this component sits on decides which case applies. A press records where
 * the scrolling map content sits, and the release counts as a tap only if the content barely
 * moved. A tapped country becomes World.count and is then either offered for sale or has its
 * transport panel opened. The Yes branch spends World.money, numbers and saves the country as
 * opened, and advances the tutorial. The home button and the Escape key both step back through
 * nested panels to a statistics screen, using static World state, PlayerPrefs and the First and
 * AdditionalWindows components on the object named Camera.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
public class MapAmerica : MonoBehaviour
{

	/// <summary>
	/// Purchase window for a country not yet opened; col shows it and fills in the price and name,
	/// and Yes, No and the home button hide it.
	/// </summary>
	public GameObject window;
	public GameObject Improve;
	public GameObject Transport;
	public GameObject Build;

	public GameObject MapBottom;
	public GameObject FirstBottom;
	public GameObject Africa;
	public GameObject Fon;
	public GameObject NA;
	public GameObject SA;
	public GameObject Asia;
	public GameObject Oceania;
	public GameObject Europe;

	/// <summary>
	/// Filled in Start from AdditionalWindows on Camera, so every instance shares the same panels.
	/// </summary>
	GameObject Skills;
	GameObject Emp;

	/// <summary>
	/// YesActive or NoActive goes on the Yes button depending on whether World.money covers the
	/// price.
	/// </summary>
	public Sprite YesActive;
	public Sprite NoActive;
	/// <summary>
	/// The home button's sprite also marks the view state: Home means the top-level map, and a
	/// country tap is accepted only then; Back is shown while a transport panel is open.
	/// </summary>
	public Sprite Back;
	public Sprite Home;
	public Text top;

	/// <summary>
	/// Static, so every instance shares one press position: a release on any object is compared
	/// with the position stored by the most recent press.
	/// </summary>
	static double x, y;
	void Start()
	{
		// Overwrites whatever Transport was assigned in the inspector with the panel held by
		// AdditionalWindows.
		Transport = GameObject.Find("Camera").GetComponent<AdditionalWindows>().Transport;
		Skills = GameObject.Find("Camera").GetComponent<AdditionalWindows>().Skills;
		Emp = GameObject.Find("Camera").GetComponent<AdditionalWindows>().Emp;
	}
	void Update()
	{

	}
	void OnMouseDown()
	{
		x = GameObject.Find("ContentNA").GetComponent<RectTransform>().position.x;
		y = GameObject.Find("ContentNA").GetComponent<RectTransform>().position.y;

	}
	void OnMouseUpAsButton()
	{
		// Tap test on both axes against a 0.02 world-unit threshold: pressing with x at 1.00 and
		// releasing at 1.05 gives a difference of 0.05, so the map was dragged and no country is
		// selected.
		if (Mathf.Abs((float)(GameObject.Find("ContentNA").GetComponent<RectTransform>().position.x - x)) < 0.02 &&
			Mathf.Abs((float)(GameObject.Find("ContentNA").GetComponent<RectTransform>().position.y - y)) < 0.02 && GameObject.Find("buthome").GetComponent<Image>().sprite == Home)
		{
			foreach (Country item in World.all)
			{
				if (item.Name == gameObject.name)
				{
					World.count = item;
					col();
					break;
				}
			}
		}
		// Runs after the selection block, so the Yes, No and home button cases are handled on the
		// same release.
		switch (gameObject.name)
		{
			case "Yes":
				// If money is short nothing happens; the button already showed NoActive in that
				// case.
				if (World.money >= World.count.getPrice())
				{
					World.money -= World.count.getPrice();
					// Open holds the purchase order: the third country bought gets Open = 3, so a
					// non-zero value marks it opened, which is what col checks.
					World.Number += 1;
					World.count.Open = World.Number;
					World.allopen.Add(World.count);
					// Saves the order under the country name plus "Open" and the running total
					// under "Number", so both survive a restart.
					PlayerPrefs.SetInt(World.count.Name + "Open", World.Number);
					PlayerPrefs.SetInt("Number", World.Number);
					PlayerPrefs.Save();
					World.count.ChangeDuration();
					window.SetActive(false);
					GameObject.Find("MoneyText").GetComponent<Text>().text = World.getMoney(World.money);
					// Copies the sprite of the SpriteRenderer on the object named after the
					// country into its Image; for USA the same is done for the Alaska object.
					GameObject.Find(World.count.Name).GetComponent<Image>().sprite = GameObject.Find(World.count.Name).GetComponent<SpriteRenderer>().sprite;
					if (World.count.Name == "USA")
					{
						GameObject.Find("Alaska").GetComponent<Image>().sprite = GameObject.Find("Alaska").GetComponent<SpriteRenderer>().sprite;
					}
					// Tutorial step 1 ends with the first purchase and moves to step 2, which col
					// uses to show the transport hint.
					if (GameObject.Find("Camera").GetComponent<First>().help == 1)
					{
						GameObject.Find("Camera").GetComponent<First>().HelpMap.SetActive(false);
						GameObject.Find("Camera").GetComponent<First>().help = 2;
						PlayerPrefs.SetInt("help", GameObject.Find("Camera").GetComponent<First>().help);
					}
					// Logs a Facebook app event whose name carries the count, for example "3
					// Country open".
					FB.LogAppEvent(World.Number + " Country open");
				}
				break;
			case "No":
				window.SetActive(false);
				break;
			case "buthome":
				// Ignored while either tutorial overlay or the manager window is up, or while
				// First.nav is non-zero.
				if (!GameObject.Find("Camera").GetComponent<First>().HelpMap.activeInHierarchy && !GameObject.Find("Camera").GetComponent<First>().HelpTr.activeInHierarchy
					&& GameObject.Find("Camera").GetComponent<First>().nav == 0 && !GameObject.Find("Camera").GetComponent<AdditionalWindows>().ManagerBuyWindow.activeInHierarchy)
				{
					// First priority: with the map showing, close the Plus panel, but only when
					// World.gui is 0.
					if (MapBottom.activeInHierarchy && GameObject.Find("Camera").GetComponent<First>().Plus.activeInHierarchy)
					{
						if (World.gui == 0)
						{
							StartCoroutine(PlClose());
						}
					}
					else if (Improve.activeInHierarchy || Build.activeInHierarchy || Transport.activeInHierarchy || Skills.activeInHierarchy || Emp.activeInHierarchy)
					{
						Skills.SetActive(false);
						Emp.SetActive(false);
						Improve.SetActive(false);
						Transport.SetActive(false);
						Build.SetActive(false);
						GameObject.Find("buthome").GetComponent<Image>().sprite = Home;
						// Restores the heading to World.mat and clears World.nav after all
						// sub-panels are closed.
						top.text = World.mat;
						World.nav = 0;
					}
					else
					{
						// Last step back: hide the map and region panels, show the first screen,
						// and fill txt1 to txt10 with the current totals.
						GameObject.Find("but6").GetComponent<BotButton>().windowNeed.SetActive(false);
						window.SetActive(false);
						Africa.SetActive(false);
						Asia.SetActive(false);
						NA.SetActive(false);
						SA.SetActive(false);
						Oceania.SetActive(false);
						Europe.SetActive(false);
						MapBottom.SetActive(false);
						FirstBottom.SetActive(true);
						Fon.SetActive(true);
						top.text = "Statistics";
						GameObject.Find("txt1").GetComponent<Text>().text = World.Taxi().ToString();
						GameObject.Find("txt2").GetComponent<Text>().text = World.Prokat().ToString();
						GameObject.Find("txt3").GetComponent<Text>().text = World.Troll().ToString();
						GameObject.Find("txt4").GetComponent<Text>().text = World.Microbus().ToString();
						GameObject.Find("txt5").GetComponent<Text>().text = World.Bus().ToString();
						GameObject.Find("txt6").GetComponent<Text>().text = World.Truck().ToString();
						GameObject.Find("txt7").GetComponent<Text>().text = "Countries:  " + World.Number;
						GameObject.Find("txt8").GetComponent<Text>().text = "Revenue/s:  " + World.count.pricetxt(World.Income());
						GameObject.Find("txt9").GetComponent<Text>().text = "Salary/h:  " + World.count.pricetxt(World.txtSalary());
						GameObject.Find("txt10").GetComponent<Text>().text = "Employees:  " + World.getEmp();

						// The English texts are set first, then replaced for Russian, Belarusian
						// and Ukrainian systems.
						if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian
							 || Application.systemLanguage == SystemLanguage.Ukrainian)
						{
							GameObject.Find("TopText").GetComponent<Text>().text = "статистика";
							GameObject.Find("txt7").GetComponent<Text>().text = "Страны:  " + World.Number;
							GameObject.Find("txt8").GetComponent<Text>().text = "Доход/с:  " + World.count.pricetxt(World.Income());
							GameObject.Find("txt9").GetComponent<Text>().text = "Зарплата/ч:  " + World.count.pricetxt(World.txtSalary());
							GameObject.Find("txt10").GetComponent<Text>().text = "Сотрудники:  " + World.getEmp();
						}
					}
				}
				break;
		}
	}
	/// <summary>
	/// For a country with Open equal to 0 it opens the purchase window; for a bought one it opens
	/// the transport panel scrolled to x = 0 and refreshes it through up and sec.
	/// </summary>
	void col()
	{
		GameObject.Find("but6").GetComponent<BotButton>().windowNeed.SetActive(false);
		if (World.count.Open == 0)
		{
			window.SetActive(true);
			GameObject.Find("PriceCountry").GetComponent<Text>().text = World.count.pricetxt(World.count.getPrice());
			GameObject.Find("NameCountry").GetComponent<Text>().text = World.count.Name;
			if (World.money >= World.count.getPrice())
			{
				GameObject.Find("Yes").GetComponent<Image>().sprite = YesActive;
			}
			else
			{
				GameObject.Find("Yes").GetComponent<Image>().sprite = NoActive;
			}
		}
		else
		{
			window.SetActive(false);
			Transport.SetActive(true);
			Transport.GetComponent<Navigate>().ImageT.SetActive(true);
			GameObject.FindGameObjectWithTag("Transport").GetComponent<RectTransform>().position = new Vector3(0.0f, GameObject.FindGameObjectWithTag("Transport").GetComponent<RectTransform>().position.y,
				GameObject.FindGameObjectWithTag("Transport").GetComponent<RectTransform>().position.z);
			GameObject.Find("Transport").GetComponent<TransportUpdate>().up();
			GameObject.Find("Transport").GetComponent<TransportUpdate>().sec();
			GameObject.Find("buthome").GetComponent<Image>().sprite = Back;
			top.text = World.count.Name;

			if (GameObject.Find("Camera").GetComponent<First>().help == 2)
			{
				GameObject.Find("Camera").GetComponent<First>().HelpTr.SetActive(true);
				// Tutorial step 2 shows the transport hint, through HelpTransport.Help1 for the
				// new transport layout or the typewriter coroutine for the old one.
				if (Load.TrVersion == TransportVersion.New)
				{
					GameObject.Find("Camera").GetComponent<First>().HelpTr.GetComponent<HelpTransport>().Help1();
				}
				else if (Load.TrVersion == TransportVersion.Old)
				{
					StartCoroutine(HTr());
				}
			}
		}
	}

	/// <summary>
	/// Typewriter effect: every 0.03 s one more character moves before the closing tag, so the rest
	/// stays hidden inside the colour tag while the full text keeps its layout. It starts after the
	/// opening tag, so the tag is never cut.
	/// </summary>
	System.Collections.IEnumerator HTr()
	{
		string typed = "", closeTag = "</color>", rest = "";
		string txtTr = "<color=black>Now it's time to buy your first tram.";
		if (Application.systemLanguage == SystemLanguage.Russian ||
			Application.systemLanguage == SystemLanguage.Ukrainian ||
			Application.systemLanguage == SystemLanguage.Belarusian)
		{
			txtTr = "<color=black>Теперь пришло время купить свой первый трамвай.";
		}

		// Runs until i equals the text length, when the whole string is shown and rest is empty.
		for (int i = txtTr.IndexOf('>') + 1; i < txtTr.Length + 1; ++i)
		{
			yield return new WaitForSeconds(0.03f);
			// Trace: the opening tag ends at index 12, so i starts at 13; at i = 14 the text is
			// "<color=black>N</color>ow it's time…", and each step moves one more character into
			// the black run.
			string visible = txtTr.Substring(0, i);
			rest = txtTr.Substring(i);
			typed = visible + closeTag + rest;
			// Writes only while the hint is active; if it closes early the loop keeps running to
			// the end without updating any text.
			if (GameObject.Find("Camera").GetComponent<First>().HelpTr.activeInHierarchy)
			{
				GameObject.Find("HelptxtTr").GetComponent<Text>().text = typed;
			}
		}
	}
	/// <summary>
	/// Contains no yield before yield break, so the whole body runs inside the StartCoroutine call
	/// and World.nav ends at 0.
	/// </summary>
	System.Collections.IEnumerator PlClose()
	{
		World.nav = 1;
		GameObject.Find("Camera").GetComponent<First>().Plus.SetActive(false);
		World.nav = 0;
		yield break;
	}
	void OnGUI()
	{
		// Escape (Android back) follows the same priority order as buthome: Plus panel, then
		// skills or employees, then manager window, then statistics. Every MapAmerica runs this
		// for the same press, so the branch that handles it sets World.gui to keep the others out.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// OnGUI can run more than once in the frame the key is released, so World.gui is set
			// before First's Gui coroutine is started by name.
			if (MapBottom.activeInHierarchy && GameObject.Find("Camera").GetComponent<First>().Plus.activeInHierarchy)
			{
				if (World.gui == 0)
				{
					StartCoroutine(PlClose());
					World.gui = 1;
					GameObject.Find("Camera").GetComponent<First>().StartCoroutine("Gui");
				}
			}
			else
			{
				// The skills/employees branch and the manager-window branch run without checking
				// World.gui.
				if (Skills.activeInHierarchy || Emp.activeInHierarchy)
				{
					Skills.SetActive(false);
					Emp.SetActive(false);
					GameObject.Find("buthome").GetComponent<Image>().sprite = Home;
					World.gui = 1;
					GameObject.Find("Camera").GetComponent<First>().StartCoroutine("Gui");
				}
				else
				{
					if (GameObject.Find("Camera").GetComponent<AdditionalWindows>().ManagerBuyWindow.activeInHierarchy)
					{
						GameObject.Find("Camera").GetComponent<AdditionalWindows>().ManagerBuyWindow.SetActive(false);
						World.gui = 1;
						GameObject.Find("Camera").GetComponent<First>().StartCoroutine("Gui");
					}
					else
					{
						// This branch also closes Improve, Transport and Build, and hides First's
						// windowNeed, before building the same statistics screen.
						if (MapBottom.activeInHierarchy && World.gui == 0 && !GameObject.Find("Camera").GetComponent<First>().HelpMap.activeInHierarchy
							 && !GameObject.Find("Camera").GetComponent<First>().HelpTr.activeInHierarchy)
						{
							World.gui = 1;
							GameObject.Find("buthome").GetComponent<Image>().sprite = Home;
							Improve.SetActive(false);
							Transport.SetActive(false);
							Build.SetActive(false);
							window.SetActive(false);
							Africa.SetActive(false);
							Asia.SetActive(false);
							NA.SetActive(false);
							SA.SetActive(false);
							Oceania.SetActive(false);
							Europe.SetActive(false);
							MapBottom.SetActive(false);
							FirstBottom.SetActive(true);
							Fon.SetActive(true);
							GameObject.Find("Camera").GetComponent<First>().windowNeed.SetActive(false);

							top.text = "Statistics";
							GameObject.Find("txt1").GetComponent<Text>().text = World.Taxi().ToString();
							GameObject.Find("txt2").GetComponent<Text>().text = World.Prokat().ToString();
							GameObject.Find("txt3").GetComponent<Text>().text = World.Troll().ToString();
							GameObject.Find("txt4").GetComponent<Text>().text = World.Microbus().ToString();
							GameObject.Find("txt5").GetComponent<Text>().text = World.Bus().ToString();
							GameObject.Find("txt6").GetComponent<Text>().text = World.Truck().ToString();
							GameObject.Find("txt7").GetComponent<Text>().text = "Countries:  " + World.Number;
							GameObject.Find("txt8").GetComponent<Text>().text = "Revenue/s:  " + World.count.pricetxt(World.Income());
							GameObject.Find("txt9").GetComponent<Text>().text = "Salary/h:  " + World.count.pricetxt(World.txtSalary());
							GameObject.Find("txt10").GetComponent<Text>().text = "Employees:  " + World.getEmp();

							if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian
								 || Application.systemLanguage == SystemLanguage.Ukrainian)
							{
								GameObject.Find("TopText").GetComponent<Text>().text = "статистика";
								GameObject.Find("txt7").GetComponent<Text>().text = "Страны:  " + World.Number;
								GameObject.Find("txt8").GetComponent<Text>().text = "Доход/с:  " + World.count.pricetxt(World.Income());
								GameObject.Find("txt9").GetComponent<Text>().text = "Зарплата/ч:  " + World.count.pricetxt(World.txtSalary());
								GameObject.Find("txt10").GetComponent<Text>().text = "Сотрудники:  " + World.getEmp();
							}
							GameObject.Find("Camera").GetComponent<First>().StartCoroutine("Gui");
						}
					}
				}
			}
		}
	}
}
