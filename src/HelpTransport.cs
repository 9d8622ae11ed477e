/*
 * Runs the tutorial steps for the first transport. Help1 records tutorial stage 3 and prompts a
 * purchase. Help2 buys Transports[0] and moves the green highlight to it. Help3 starts a coroutine
 * that launches the transport and, after six seconds, shows the manager prompt. Help4 marks the
 * transport as managed, saves that, refreshes its UI row and hides this object. Each step writes
 * English text to HelptxtTr and then replaces it with Russian for Russian, Belarusian or Ukrainian
 * system languages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HelpTransport : MonoBehaviour
{
    public GameObject green1;
    public GameObject green2;
    public GameObject green3;
    public GameObject manager;
    public GameObject buy;
    public GameObject center;
    public GameObject top;
    public GameObject train;
    public Image Fon;
       
       
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Help1()
    {
      
        // The stage is set on First first because the saved PlayerPrefs value is read back from
        // that component on the next line.
        GameObject.Find("Camera").GetComponent<First>().help = 3;
        PlayerPrefs.SetInt("help", GameObject.Find("Camera").GetComponent<First>().help);
        GameObject.Find("HelptxtTr").GetComponent<Text>().text = "Now it's time to buy your first transport";
        //russian
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            GameObject.Find("HelptxtTr").GetComponent<Text>().text = "Теперь пришло время купить свой первый транспорт";
        }
    }

    public void Help2()
    {
        // Index 0 is the transport this whole tutorial drives; Help4 and HelpStart use the same
        // entry.
        World.count.Transports[0].Buy();
        green1.SetActive(false);
        green2.SetActive(true);
        green2.GetComponent<Animator>().Play("gr2");
        buy.SetActive(false);
        center.SetActive(true);
        GameObject.Find("HelptxtTr").GetComponent<Text>().text = "Click on it to hit the road";
        //russian
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            GameObject.Find("HelptxtTr").GetComponent<Text>().text = "Нажми на него, чтобы отправить в путь";
        }
    }

    public void Help3()
    {
        // The coroutine is started by name, so this string must match the iterator's name; a
        // rename breaks it without a compile error.
        StartCoroutine("HelpStart");
    }

    public void Help4()
    {
        // The flag is set in memory first, then saved under the World.count.Name prefix plus
        // TaxiManager, with 1 meaning hired.
        World.count.Transports[0].Manager=true;

        PlayerPrefs.SetInt(World.count.Name+"TaxiManager",1);

        GameObject.Find("Camera").GetComponent<AdditionalWindows>().Transport.GetComponent<TransportUpdate>().ItemUpdate(0);
        World.count.Transports[0].HandBegin();

        // Deactivating this object ends the tutorial panel; the steps need it active again to run.
        gameObject.SetActive(false);

    }

    IEnumerator HelpStart()
    {
        center.SetActive(false);
        green2.SetActive(false);
        // Alpha zero makes the backdrop transparent while the first run plays.
        Fon.color = new Color(15f, 18f, 24f, 0f);
        World.count.Transports[0].HandBegin();
        // The six-second wait gives the first run time to play before the manager prompt appears.
        // If this object is deactivated during the wait, Unity stops the coroutine and the
        // remaining steps never run.
        yield return new WaitForSeconds(6);
        // Restores a dark, mostly opaque backdrop (alpha 0.82) behind the manager prompt.
        Fon.color = new Color(0.058f, 0.07f, 0.095f, 0.82f);
        green3.SetActive(true);
        green3.GetComponent<Animator>().Play("gr3");
        manager.SetActive(true);
        GameObject.Find("HelptxtTr").GetComponent<Text>().text = "Now hire a controller. He will send the transport himself";
        //russian
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            GameObject.Find("HelptxtTr").GetComponent<Text>().text = "Теперь найми контроллера. Он будет сам отправлять транспорт";
        }
    }
}
