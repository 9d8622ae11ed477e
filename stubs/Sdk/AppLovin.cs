// Stand-in for the AppLovin ads SDK. An ad cannot be shown here, so showing a ready rewarded ad
// stands for one watched to the end: the listener object is told REWARDAPPROVED, then HIDDENREWARDED.
using UnityEngine;

public static class AppLovin
{
    static string listener;
    static bool ready;

    public static void InitializeSdk() { }
    public static void SetUnityAdListener(string gameObjectName) => listener = gameObjectName;
    public static void LoadRewardedInterstitial() => ready = true;
    public static bool IsIncentInterstitialReady() => ready;
    public static bool IsIncentInterstitialReady(string placement) => ready;

    public static void ShowRewardedInterstitial()
    {
        if (!ready) return;
        ready = false;
        var target = GameObject.Find(listener);
        target.SendMessage("onAppLovinEventReceived", "REWARDAPPROVED");
        target.SendMessage("onAppLovinEventReceived", "HIDDENREWARDED");
    }
}
