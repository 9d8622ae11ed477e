/*
 * Switches between three panels, Builds, Improve and Transport, by horizontal swipe or by tab
 * buttons. OnMouseDown stores the press position and OnMouseUpAsButton compares it with the
 * release position; a swipe or a tab name picks a source and target panel, starts the right or
 * left coroutine and refreshes the target through its Building/BuildingUpdate,
 * Improve/ImproveUpdate or TransportUpdate components. The coroutines slide every object tagged
 * with each panel's name by 4 units, then hide the source and rerun lang. World.nav is the shared
 * lock: set to 1 during a slide, and every transition needs it at 0.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class Navigate : MonoBehaviour
{
    /// <summary>
    /// Builds and Improve come from the inspector; Transport is replaced in Start by the reference
    /// held in the AdditionalWindows component on Camera.
    /// </summary>
    public GameObject Improve;
    public GameObject Builds;
    public GameObject Transport;
    /// <summary>
    /// Header images; each is activated when its panel becomes the target of a slide.
    /// </summary>
    public GameObject ImageI;
    public GameObject ImageT;
    public GameObject ImageB;

    /// <summary>
    /// x, y are the screen position at press and x1, y1 the position at release, in pixels from
    /// Input.mousePosition.
    /// </summary>
    private double x, x1, y, y1;

    private void Start()
    {
        Transport = GameObject.Find("Camera").GetComponent<AdditionalWindows>().Transport;
    }

    /// <summary>
    /// Unity calls this only when the release happens over the same collider that was pressed. A
    /// gesture counts as a swipe when horizontal travel exceeds 150 pixels and vertical travel
    /// stays under 125: pressing at (100, 500) and releasing at (300, 560) gives 200 and 60, a
    /// rightward swipe.
    /// </summary>
    void OnMouseUpAsButton()
    {
        x1 = Input.mousePosition.x;
        y1 = Input.mousePosition.y;


        // Only the first visible panel in this order is handled. Rightward swipes cycle Builds to
        // Transport to Improve to Builds; leftward ones run the cycle backwards.
        if (Builds.activeInHierarchy == true)
        {
            if (x1 - x > 150 && Math.Abs(y1 - y) < 125)
            {
                // World.nav is 0 only while no slide is running, so a swipe during an animation is
                // ignored.
                if (World.nav == 0)
                {
                    StartCoroutine(right(Builds, Transport));

                    // The coroutine has already activated the target before its first yield, so
                    // the target is active when it is refreshed here.
                    Transport.GetComponent<TransportUpdate>().up();
                    Transport.GetComponent<TransportUpdate>().sec();
                }

            }
            else if (x - x1 > 150 && Math.Abs(y1 - y) < 125)
            {
                if (World.nav == 0)
                {
                    StartCoroutine(left(Builds, Improve));
                    // GameObject.Find can locate Improve only because left has just activated it
                    // synchronously.
                    GameObject.Find("Improve").GetComponent<Improve>().updateInfo();
                    GameObject.Find("Improve").GetComponent<ImproveUpdate>().sec();
                }
                
            }
        }
        else if (Improve.activeInHierarchy == true)
        {
            if (x1 - x > 150 && Math.Abs(y1 - y) < 125)
            {
                if (World.nav == 0)
                {
                    StartCoroutine(right(Improve, Builds));
                    GameObject.Find("Builds").GetComponent<Building>().updateInfo();
                    GameObject.Find("Builds").GetComponent<BuildingUpdate>().sec();
                }

            }
            else if (x - x1 > 150 && Math.Abs(y1 - y) < 125)
            {
                if (World.nav == 0)
                {
                    StartCoroutine(left(Improve, Transport));
                    Transport.GetComponent<TransportUpdate>().up();
                    Transport.GetComponent<TransportUpdate>().sec();
                }
            }
        }
        else if (Transport.activeInHierarchy == true && GameObject.Find("Camera").GetComponent<First>().HelpTr.activeInHierarchy == false)
        {
            if (x1 - x > 150 && Math.Abs(y1 - y) < 125)
            {
                if (World.nav == 0)
                {
                    StartCoroutine(right(Transport, Improve));
                    GameObject.Find("Improve").GetComponent<Improve>().updateInfo();
                    GameObject.Find("Improve").GetComponent<ImproveUpdate>().sec();
                }

            }
            else if (x - x1 > 150 && Math.Abs(y1 - y) < 125)
            {
                if (World.nav == 0)
                {
                    StartCoroutine(left(Transport, Builds));
                    GameObject.Find("Builds").GetComponent<Building>().updateInfo();
                    GameObject.Find("Builds").GetComponent<BuildingUpdate>().sec();
                }
            }
        }
        // Tab buttons carry this script too and are told apart by object name. StartCoroutine runs
        // the coroutine up to its first yield immediately, so a swipe handled above has already
        // set World.nav to 1 and the checks below then skip a second transition on the same
        // release.
        switch (this.gameObject.name)
        {
            case "butimpr":
                if (World.nav == 0 && GameObject.Find("Camera").GetComponent<First>().HelpTr.activeInHierarchy == false)
                {
                    // Direction follows the swipe cycle: reaching Improve from either Transport or
                    // Builds is a leftward slide.
                    if (Transport.activeInHierarchy == true)
                    {
                        StartCoroutine(left(Transport, Improve));
                    }
                    if (Builds.activeInHierarchy == true)
                    {
                        StartCoroutine(left(Builds, Improve));
                    }
                    // The refresh also runs when Improve was already the visible panel, in which
                    // case no coroutine was started.
                    GameObject.Find("Improve").GetComponent<Improve>().updateInfo();
                    GameObject.Find("Improve").GetComponent<ImproveUpdate>().sec();
                }
                break;
            case "butbui":
                if (World.nav == 0 && GameObject.Find("Camera").GetComponent<First>().HelpTr.activeInHierarchy == false)
                {
                    if (Transport.activeInHierarchy == true)
                    {
                        StartCoroutine(left(Transport, Builds));
                    }
                    if (Improve.activeInHierarchy == true)
                    {
                        StartCoroutine(right(Improve, Builds));
                    }
                    GameObject.Find("Builds").GetComponent<Building>().updateInfo();
                    GameObject.Find("Builds").GetComponent<BuildingUpdate>().sec();
                }
                break;
            case "buttrans":
                if (World.nav == 0 && GameObject.Find("Camera").GetComponent<First>().HelpTr.activeInHierarchy == false)
                {
                    if (Builds.activeInHierarchy == true)
                    {
                        StartCoroutine(right(Builds, Transport));
                    }
                    if (Improve.activeInHierarchy == true)
                    {
                        StartCoroutine(right(Improve, Transport));
                    }
                    Transport.GetComponent<TransportUpdate>().up();
                    Transport.GetComponent<TransportUpdate>().sec();
                }
                break;
        }
    }
    void OnMouseDown()
    {
        x = Input.mousePosition.x;
        y = Input.mousePosition.y;
    }
    /// <summary>
    /// Hides all three panels at once.
    /// </summary>
    void cl()
    {
        Improve.SetActive(false);
        Builds.SetActive(false);
        Transport.SetActive(false);
    }
    /// <summary>
    /// Slides panel a out and b in towards positive x. b is activated before FindGameObjectsWithTag
    /// because that search returns active objects only, and the tags must equal the panel names.
    /// b's objects start at x = -4, then both sets move 0.25 per step for 16 steps, 4 units in all,
    /// so b ends at 0 and a at its start plus 4.
    /// </summary>
    IEnumerator right(GameObject a, GameObject b)
    {
        // Stays 1 until the last line, blocking every other transition in OnMouseUpAsButton.
        World.nav = 1;
        b.SetActive(true);
        if (b.name == "Improve")
        {
            ImageI.SetActive(true);
        }
        else if (b.name == "Builds")
        {
            ImageB.SetActive(true);
        }
        else if (b.name == "Transport")
        {
            ImageT.SetActive(true);
        }
        GameObject[] ma = GameObject.FindGameObjectsWithTag(a.name);
        GameObject[] mb = GameObject.FindGameObjectsWithTag(b.name);
        yield return new WaitForSeconds(0.01f);
        foreach (GameObject bi in mb)
        {
            // Only the world x is reset; each object's y and z stay as they were.
            bi.GetComponent<RectTransform>().position = new Vector3(-4, bi.GetComponent<RectTransform>().position.y, bi.GetComponent<RectTransform>().position.z);
        }
        for (int i = 0; i < 16; i += 1)
        {
            foreach (GameObject ai in ma)
            {
                ai.GetComponent<RectTransform>().position = new Vector3(ai.GetComponent<RectTransform>().position.x + 0.25f, ai.GetComponent<RectTransform>().position.y, ai.GetComponent<RectTransform>().position.z);
            }
            foreach (GameObject bi in mb)
            {
                bi.GetComponent<RectTransform>().position = new Vector3(bi.GetComponent<RectTransform>().position.x + 0.25f, bi.GetComponent<RectTransform>().position.y, bi.GetComponent<RectTransform>().position.z);
            }
            yield return new WaitForSeconds(0.015f);
        }
        // a is hidden only after the last step, so it stays visible while sliding away.
        a.SetActive(false);
        // Labels are reapplied once the target is in place; a Transport target gets no lang call
        // here.
        if (b.name == "Improve")
        {
            GameObject.Find("Improve").GetComponent<ImproveUpdate>().lang();
        }
        if (b.name == "Builds")
        {
            GameObject.Find("Builds").GetComponent<BuildingUpdate>().lang();
        }
        // Cleared last, so the hide and relabel steps also run under the lock.
        World.nav = 0;
    }
    /// <summary>
    /// Mirror of right, sliding from x = 4 to 0.
    /// </summary>
    IEnumerator left(GameObject a, GameObject b)
    {
        World.nav = 1;
        b.SetActive(true);
        if (b.name == "Improve")
        {
            ImageI.SetActive(true);
        }
        else if (b.name == "Builds")
        {
            ImageB.SetActive(true);
        }
        else if (b.name == "Transport")
        {
            ImageT.SetActive(true);
        }
        GameObject[] ma = GameObject.FindGameObjectsWithTag(a.name);
        GameObject[] mb = GameObject.FindGameObjectsWithTag(b.name);
        // Indexing mb[0] needs at least one active object tagged with b's name, otherwise it
        // throws.
        print(mb[0].GetComponent<RectTransform>().position);
        yield return new WaitForSeconds(0.01f);
        foreach (GameObject bi in mb)
        {
            // 16 steps of -0.25 bring b from 4 to 0 and move a 4 units left.
            bi.GetComponent<RectTransform>().position = new Vector3(4, bi.GetComponent<RectTransform>().position.y, bi.GetComponent<RectTransform>().position.z);
        }
        print(mb[0].GetComponent<RectTransform>().position);
        for (int i = 0; i < 16; i += 1)
        {
            foreach (GameObject ai in ma)
            {
                ai.GetComponent<RectTransform>().position = new Vector3(ai.GetComponent<RectTransform>().position.x - 0.25f, ai.GetComponent<RectTransform>().position.y, ai.GetComponent<RectTransform>().position.z);
            }
            foreach (GameObject bi in mb)
            {
                bi.GetComponent<RectTransform>().position = new Vector3(bi.GetComponent<RectTransform>().position.x - 0.25f, bi.GetComponent<RectTransform>().position.y, bi.GetComponent<RectTransform>().position.z);
            }
            yield return new WaitForSeconds(0.015f);
        }
        a.SetActive(false);
        if (b.name == "Improve")
        {
            GameObject.Find("Improve").GetComponent<ImproveUpdate>().lang();
        }
        if (b.name == "Builds")
        {
            GameObject.Find("Builds").GetComponent<BuildingUpdate>().lang();
        }
        World.nav = 0;
    }
}
