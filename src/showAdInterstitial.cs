using UnityEngine;

public class showAdInterstitial : MonoBehaviour {
	public string prefsName;
	private float timeScal;

	//number = anzahl der level wo die werbung kommen soll // number = 0 dann nach jedem spiel eine werbung
	private int number = 4;

	// Use this for initialization
	void Start () {
		//... initialize Google SDK.
		GooglePlayGames.PlayGamesPlatform.Activate ();
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		AppLovin.InitializeSdk ();
		AppLovin.SetHasUserConsent("false");
		AppLovin.SetIsAgeRestrictedUser ("true");
		AppLovin.SetUnityAdListener("Player");
		AppLovin.PreloadInterstitial ();

		// Counts scene loads with this component. The ad shows once the count reaches number, here
		// on the fourth load.
		PlayerPrefs.SetInt ("WERBUNGCOUNT", PlayerPrefs.GetInt ("WERBUNGCOUNT", 0) + 1);

		if (AppLovin.HasPreloadedInterstitial ()) {
		}else {
			AppLovin.PreloadInterstitial();
		}

		// The counter is cleared only when an ad is hidden, so until one closes, every later load
		// tries again.
		if (PlayerPrefs.GetInt ("WERBUNGCOUNT", 0) >= number) {
			if (AppLovin.HasPreloadedInterstitial ()) {
				AppLovin.ShowInterstitial ();
			}else {
				AppLovin.ShowInterstitial ();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//eventlistener
	private void onAppLovinEventReceived(string ev) {
		if (ev.Contains ("DISPLAYEDINTER")) {
			// The interstitial ad was displayed.
			timeScal = Time.timeScale;
			Time.timeScale = 0;
		}else if (ev.Contains("HIDDENINTER")) {
			PlayerPrefs.SetInt ("WERBUNGCOUNT", 0);
			// The interstitial ad was hidden.
			Time.timeScale = timeScal;
			AppLovin.PreloadInterstitial ();
		}else if (ev.Contains("LOADEDINTER")) {
			// The interstitial ad was loaded.
		}else if (ev.Equals("LOADINTERFAILED")) {
			// The interstitial ad failed to load.
			AppLovin.PreloadInterstitial();
		}
	}
}
