/*
 * Drives one transport card in the newer layout. Start finds the card's position among objects
 * tagged "TransportItem", and each button handler uses that number to reach
 * World.count.Transports. TransportUpdate.ItemUpdate decides whether the card shows Locked or
 * Unlocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TransportItem : MonoBehaviour
{
    int number;
    public GameObject Top, Center, Bot, Lock;
    void Start()
    {
        // This is a 0-based index into World.count.Transports. TransportUpdate builds its own
        // array from the same tag lookup without sorting in the New layout, so both use that
        // order.
        number = System.Array.IndexOf(GameObject.FindGameObjectsWithTag("TransportItem"), gameObject);
    }

    void Update()
    {
        
    }

    public void Buy()
    {
        // Returns without effect when money is short; button states are refreshed by
        // TransportUpdate.sec on its one-second cycle.
        if (World.money < World.count.Transports[number].GetPrice()) return;
        World.money -= World.count.Transports[number].GetPrice();
        World.count.Transports[number].Buy();
    }

    public void ManagerBuy()
    {
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!");
        // The manager window receives the 0-based number.
        GameObject.Find("Camera").GetComponent<AdditionalWindows>().ManagerBuyWindow.GetComponent<ManagerBuyWindow>().Open(number);
    }

    public void Upgrade()
    {
        // Passes number+1 because World.pl is 1-based, the same as for the plus buttons in
        // Transport.
        StartCoroutine(PlOpen(number+1));
    }

    public void Play()
    {
        World.count.Transports[number].HandBegin();
    }

    /// <summary>
    /// Same panel opening as in Transport: the panel slides from x = -4 to 0 in 16 steps.
    /// </summary>
    IEnumerator PlOpen(int y)
    {
        World.pl = y;
        World.nav = 1;
        GameObject.Find("Camera").GetComponent<First>().Plus.SetActive(true);
        GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<Plus>().updateInfo();
        GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<PlusUpdate>().sec();
        float x = -4.0f;

        GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<RectTransform>().position = new Vector3(x, GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<RectTransform>().position.y, GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<RectTransform>().position.z);
        for (int i = 0; i < 16; i++)
        {
            GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<RectTransform>().position = new Vector3(x += 0.25f, GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<RectTransform>().position.y, GameObject.Find("Camera").GetComponent<First>().Plus.GetComponent<RectTransform>().position.z);
            yield return new WaitForSeconds(0.015f);
        }
        World.nav = 0;
    }

    /// <summary>
    /// Locked hides the three content groups and shows only the lock overlay; Unlocked reverses
    /// this.
    /// </summary>
    public void Locked()
    {
        Top.SetActive(false);
        Center.SetActive(false);
        Bot.SetActive(false);
        Lock.SetActive(true);
    }

    public void Unlocked()
    {
        Lock.SetActive(false);
        Top.SetActive(true);
        Center.SetActive(true);
        Bot.SetActive(true);
    }
}
