/*
 * Handles clicks on the older-layout transport buttons by switching on the clicked object's name.
 * A "transbuyN" button checks World.money against that entry's price and, for every entry after
 * the taxi, a required building count. On success it plays the click sound when World.sound is 1,
 * plays its own animation, takes the money, calls Buy, and then refreshes the TransportUpdate on
 * "Transport" with sec() followed by up(). A "plusN" button opens the upgrade panel through PlOpen
 * once that entry's level is above zero. Tutorial progress is kept in the First component on
 * "Camera" and in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Transport : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Unity calls this when the mouse is released over the same collider it was pressed on, so
    /// each button object needs a collider as well as this component.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        // Cases must match the scene object names exactly; any other name falls through and
        // nothing happens.
        switch (gameObject.name)
        {
            case "transbuy1":
                // The taxi has no building requirement. Both GetPrice calls happen before Buy, so
                // the amount subtracted is the amount that was checked.
                if (World.money >= World.count.Taxi.GetPrice())
                {
                    if (World.sound == 1)
                        GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.Taxi.GetPrice();
                    World.count.Taxi.Buy();
                    // sec runs first, so the money text and buy-button states reflect the new
                    // balance; up then redraws every entry's labels, including this entry's new
                    // level and price.
                    GameObject.Find("Transport").GetComponent<TransportUpdate>().sec();
                    GameObject.Find("Transport").GetComponent<TransportUpdate>().up();

                    // Помощник
                    if (GameObject.Find("Camera").GetComponent<First>().help == 2)
                    {
                        // Tutorial step 2 ends with this purchase: the closing hint starts typing,
                        // and help moves on to 3.
                        StartCoroutine(HTrAfter());
                        GameObject.Find("Camera").GetComponent<First>().help = 3;
                        // This is saved straight to PlayerPrefs under the plain key "help", not
                        // through PP.
                        PlayerPrefs.SetInt("help", GameObject.Find("Camera").GetComponent<First>().help);
                    }

                }
                break;

            case "transbuy2":
                // At least one Build2 is required; TransportUpdate uses the same building counts
                // to decide which entries are shown as unlocked.
                if (World.money >= World.count.Prokat.GetPrice() && World.count.Build2 > 0)
                {
                    if (World.sound == 1)
                        GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.Prokat.GetPrice();
                    World.count.Prokat.Buy();
                    GameObject.Find("Transport").GetComponent<TransportUpdate>().sec();
                    GameObject.Find("Transport").GetComponent<TransportUpdate>().up();

                }
                break;

            case "transbuy3":
                if (World.money >= World.count.Troll.GetPrice() && World.count.Build3 > 0)
                {
                    if (World.sound == 1)
                        GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.Troll.GetPrice();
                    World.count.Troll.Buy();
                    GameObject.Find("Transport").GetComponent<TransportUpdate>().sec();
                    GameObject.Find("Transport").GetComponent<TransportUpdate>().up();
                }
                break;

            case "transbuy4":
                if (World.money >= World.count.Microbus.GetPrice() && World.count.Build4 > 0)
                {
                    if (World.sound == 1)
                        GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.Microbus.GetPrice();
                    World.count.Microbus.Buy();
                    GameObject.Find("Transport").GetComponent<TransportUpdate>().sec();
                    GameObject.Find("Transport").GetComponent<TransportUpdate>().up();
                }
                break;

            case "transbuy5":
                // Like transbuy4, this entry is gated on Build4, which matches the two Build4
                // slots in TransportUpdate's RequiredBuild.
                if (World.money >= World.count.Bus.GetPrice() && World.count.Build4 > 0)
                {
                    if (World.sound == 1)
                        GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.Bus.GetPrice();
                    World.count.Bus.Buy();
                    GameObject.Find("Transport").GetComponent<TransportUpdate>().sec();
                    GameObject.Find("Transport").GetComponent<TransportUpdate>().up();
                }
                break;

            case "transbuy6":
                if (World.money >= World.count.Truck.GetPrice() && World.count.Build5 > 0)
                {
                    if (World.sound == 1)
                        GameObject.Find("TopText").GetComponent<AudioSource>().Play();
                    gameObject.GetComponent<Animation>().Play();
                    World.money -= World.count.Truck.GetPrice();
                    World.count.Truck.Buy();
                    GameObject.Find("Transport").GetComponent<TransportUpdate>().sec();
                    GameObject.Find("Transport").GetComponent<TransportUpdate>().up();
                }
                break;

            case "plus1":

                // The plus buttons pass a 1-based index to PlOpen and work only when at least one
                // unit of that transport is owned.
                if (World.count.Taxi.Lvl > 0)
                    StartCoroutine(PlOpen(1));
                break;

            case "plus2":
                if (World.count.Prokat.Lvl > 0)
                    StartCoroutine(PlOpen(2));
                break;

            case "plus3":
                if (World.count.Troll.Lvl > 0)
                    StartCoroutine(PlOpen(3));
                break;

            case "plus4":
                if (World.count.Microbus.Lvl > 0)
                    StartCoroutine(PlOpen(4));
                break;

            case "plus5":
                if (World.count.Bus.Lvl > 0)
                    StartCoroutine(PlOpen(5));
                break;

            case "plus6":
                if (World.count.Truck.Lvl > 0)
                    StartCoroutine(PlOpen(6));
                break;
        }

    }



    /// <summary>
    /// Typewriter effect: every 0.03 s the visible prefix grows by one character, and the rest of
    /// the text stays in the string but is hidden after the closing colour tag, so the layout does
    /// not reflow. The prefix starts with the whole opening colour tag, so the tag is never cut. For
    /// example, 90 characters after the tag take about 2.7 s to reveal, followed by a 3 s pause.
    /// </summary>
    IEnumerator HTrAfter()
    {
        string typed = "";
        string closeTag = "</color>";
        string rest = "";
        // A single space clears any earlier hint before the first 0.03 s tick.
        GameObject.Find("HelptxtTr").GetComponent<Text>().text = " ";
        string ht = "<color=black>Good. In the next tabs, you can improve the buildings and train the staff. \nGood luck...";
        // Russian, Belarusian and Ukrainian system languages all get the Russian text.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
            ht = "<color=black>Отлично. Еще в соседних вкладках ты можешь улучшать здания и обучать персонал. \nУдачи...";
        // For "<color=black>", IndexOf('>') + 1 is 13, so the first step shows only the tag. The
        // bound ht.Length + 1 lets the last step take the whole string, leaving rest empty.
        for (var i = ht.IndexOf('>') + 1; i < ht.Length + 1; ++i)
        {
            yield return new WaitForSeconds(0.03f);
            string visible = ht.Substring(0, i);
            rest = ht.Substring(i);
            typed = visible + closeTag + rest;
            // The text is written only while the HelpTr panel is active, but the loop and its
            // timing keep running either way.
            if (GameObject.Find("Camera").GetComponent<First>().HelpTr.activeInHierarchy)
                GameObject.Find("HelptxtTr").GetComponent<Text>().text = typed;
        }
        yield return new WaitForSeconds(3.0f);
        // After the pause, the hint panel is hidden and vertical scrolling of the transport list
        // is switched on.
        GameObject.Find("Camera").GetComponent<First>().HelpTr.SetActive(false);
        GameObject.Find("Transport").transform.Find("Scroll View").GetComponent<ScrollRect>().vertical = true;
    }

    /// <summary>
    /// Sets World.pl to the chosen 1-based entry and holds World.nav at 1 while the panel slides,
    /// then sets it back to 0 when the panel arrives.
    /// </summary>
    IEnumerator PlOpen(int y)
    {
        World.pl = y;
        World.nav = 1;
        GameObject.Find("Camera").GetComponent<First>().Plus.SetActive(true);
        // The panel's contents are refreshed through Plus.updateInfo and PlusUpdate.sec before it
        // moves, so it slides in already showing the selected entry.
        GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<Plus>().updateInfo();
        GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<PlusUpdate>().sec();
        float x = -4.0f;

        // The panel jumps to x = -4 first, keeping y and z, so every opening starts from the same
        // place.
        GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<RectTransform>().position = new Vector3(x, GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<RectTransform>().position.y, GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<RectTransform>().position.z);
        // Each of the 16 steps moves x on by 0.25, so the panel slides from -4 to 0.
        for (int i = 0; i < 16; i++)
        {
            // x += 0.25f updates x before the vector is built, so the first step already lands at
            // -3.75; with 0.015 s waits, the slide takes about 0.24 s.
            GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<RectTransform>().position = new Vector3(x += 0.25f, GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<RectTransform>().position.y, GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<RectTransform>().position.z);
            yield return new WaitForSeconds(0.015f);
        }
        World.nav = 0;
    }

}
