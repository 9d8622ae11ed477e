/*
 * Confirmation dialog for buying a manager for one entry of World.count.Transports: Open stores
 * the index, shows the price and polls every half second so Yes is enabled only while money covers
 * it; Yes or No stops the polling and hides the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerBuyWindow : MonoBehaviour
{
    public GameObject Window; 
    private Button YesButton;
    private void Start()
    {
        Window = GameObject.Find("Camera").GetComponent<AdditionalWindows>().ManagerBuyWindow;
        YesButton = transform.Find("Yes").GetComponent<Button>();

        transform.Find("Title").GetComponent<Text>().text = "Сontroller";
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            transform.Find("Title").GetComponent<Text>().text = "Контроллер";
        }
    }
    private void Update()
    {

    }

    private int Number;
    public void Open(int number)
    {
        Number = number;
        Window.SetActive(true);
        transform.Find("Price").GetComponent<Text>().text = ConvertHelper.GetStringMoney(World.count.Transports[Number].GetManagerPrice());
        InvokeRepeating("sec", 0, 0.5f);
    }
    public void Yes()
    {
        World.count.Transports[Number].ManagerBuy();
        // Without cancelling, sec would keep polling against the stored index after the window
        // closes.
        CancelInvoke();
        Window.SetActive(false);

    }
    public void No()
    {
        CancelInvoke();
        Window.SetActive(false); 
    }
    public void sec()
    {
        if (World.money >= World.count.Transports[Number].GetManagerPrice())
        {
            YesButton.interactable = true;
        }
        else
        {
            YesButton.interactable = false;
        }
    }
}
