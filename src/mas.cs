/*
 * Handles taps on the map zoom buttons and the office button; the object's name picks the case:
 * the zoom buttons grow or shrink the map content by 0.1 per tap, and the office button opens the
 * skills panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class mas : MonoBehaviour
{
	public GameObject Skills;
	public Sprite back;
	// Use this for initialization
	void Start()
	{

	}
	void OnMouseUpAsButton()
	{
		switch (gameObject.name)
		{
			case "masplus":
				// The limit is checked before the step, so the scale can pass 1: from 0.95 a tap
				// gives 1.05, and after that taps are refused. Only x is tested; y moves with it
				// and z is pinned at 1.
				if (GameObject.Find("ContentNA").GetComponent<Transform>().localScale.x < 1)
				{
					gameObject.GetComponent<Animation>().Play();
					GameObject.Find("ContentNA").GetComponent<Transform>().localScale = new Vector3(GameObject.Find("ContentNA").GetComponent<Transform>().localScale.x + 0.1f,
						GameObject.Find("ContentNA").GetComponent<Transform>().localScale.y + 0.1f, 1f);
				}
				break;
			case "masminus":
				// Likewise from 0.55 a tap gives 0.45, below the 0.5 limit, and then further taps
				// stop.
				if (GameObject.Find("ContentNA").GetComponent<Transform>().localScale.x > 0.5)
				{
					gameObject.GetComponent<Animation>().Play();
					GameObject.Find("ContentNA").GetComponent<Transform>().localScale = new Vector3(GameObject.Find("ContentNA").GetComponent<Transform>().localScale.x - 0.1f,
						GameObject.Find("ContentNA").GetComponent<Transform>().localScale.y - 0.1f, 1f);
				}
				break;
			case "OfficeButton":
				Skills.SetActive(true);
				// Resets only the horizontal position to 0 so the panel opens at its start,
				// keeping y and z.
				Skills.GetComponent<RectTransform>().position = new Vector3(0.0f, Skills.GetComponent<RectTransform>().position.y, Skills.GetComponent<RectTransform>().position.z);
				GameObject.Find("Camera").GetComponent<First>().otb();
				GameObject.Find("buthome").GetComponent<Image>().sprite = back;
				GameObject.Find("TopText").GetComponent<Text>().text = "skills";
				if (Application.systemLanguage == SystemLanguage.Russian ||
				 Application.systemLanguage == SystemLanguage.Ukrainian ||
				 Application.systemLanguage == SystemLanguage.Belarusian)
				{
					GameObject.Find("TopText").GetComponent<Text>().text = "навыки";
				}
				break;
		}
	}
	public void OfficeButton()
	{

	}
}
