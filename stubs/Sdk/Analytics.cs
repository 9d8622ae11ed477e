// Stand-ins for the analytics SDKs (Facebook and AppsFlyer): no service is reached; each call is logged.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Here the callback runs at once inside Init; the real SDK initializes asynchronously and
        /// calls it later.
        /// </summary>
        public static void Init(Action onInitComplete)
        {
            IsInitialized = true;
            Debug.Log("FB.Init");
            onInitComplete();
        }

        public static void ActivateApp() => Debug.Log("FB.ActivateApp");
        public static void LogAppEvent(string logEvent) => Debug.Log("FB.LogAppEvent: " + logEvent);
    }
}

namespace AppsFlyerSDK
{
    public static class AppsFlyer
    {
        public static void setAppsFlyerKey(string key) => Debug.Log("AppsFlyer.setAppsFlyerKey: " + key);
        public static void setAppID(string appId) => Debug.Log("AppsFlyer.setAppID: " + appId);
        public static void init(string devKey, string gameObject) => Debug.Log("AppsFlyer.init: " + devKey + ", " + gameObject);
    }
}
