// Stand-in for the AppLovin ad SDK. It shows no ad: a preloaded interstitial "shows" and closes at
// once. It reports as the SDK does, by SendMessage("onAppLovinEventReceived", event) to the object
// named in SetUnityAdListener.
using UnityEngine;

public static class AppLovin
{
    static string listener;
    static bool loaded;

    public static void InitializeSdk() { }

    public static void SetHasUserConsent(string consent) { }

    public static void SetIsAgeRestrictedUser(string restricted) { }

    public static void SetUnityAdListener(string gameObjectName) => listener = gameObjectName;

    public static void PreloadInterstitial()
    {
        loaded = true;
        Report("LOADEDINTER");
    }

    public static bool HasPreloadedInterstitial() => loaded;

    public static void ShowInterstitial()
    {
        if (!loaded) return;
        loaded = false;
        Report("DISPLAYEDINTER");
        Report("HIDDENINTER");
    }

    static void Report(string ev) => GameObject.Find(listener)?.SendMessage("onAppLovinEventReceived", ev);
}
