/*
 * Menu behaviour whose public methods load scenes, open external pages, record rating choices, and
 * pause or resume play. Pausing and resuming share state through the PlayerPrefs key AC_TIME:
 * showPause stores the current time scale there before freezing time, and resumeGame reads it
 * back, defaulting to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class StartScreen : MonoBehaviour {

	public GameObject canvasPause, canvasRate;
	public bool startSplashScreen;

	// Use this for initialization
	void Start () {
		Debug.Log (PlayerPrefs.GetFloat("AC_TIME", 1f));
	}
	
	// Update is called once per frame
	void Update () {
		// Setting startSplashScreen runs the 4-second delayed reload once; the flag is cleared
		// first so a new coroutine is not started every frame.
		if (startSplashScreen) {
			startSplashScreen = false;
			StartStartScreenAfterTime ();
		}
	}

	public void StartMainLevel(){
		SceneManager.LoadScene ("MainLevel");
		// Time scale is reset in case the game was left paused; the life count for the new run is
		// copied from LIFE, which defaults to 1.
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("CURRENTLIFE", PlayerPrefs.GetInt ("LIFE", 1));
		PlayerPrefs.SetInt ("TIME", 0);
		PlayerPrefs.SetInt ("SCORE", 0);
	}

	public void startShop(){
		SceneManager.LoadScene ("Shop");
	}

	public void StartStartScreen(){
		Application.LoadLevel ("StartScreen");
		Time.timeScale = 1;
	}

	//open outside app
	public void StartDatenschutz(){
		Application.OpenURL("https://gamestudio.example/site");
	}

	public void StartAGB(){
		Application.OpenURL("https://gamestudio.example/site/neue-agbs");
	}

	public void StartRate(){
		// RATE is set to 100 both after rating and after refusing, and to 0 by laterRate.
		PlayerPrefs.SetInt ("RATE", 100);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game.protec");
		canvasRate.SetActive (false);
	}

	//other functions
	public void StartStartScreenAfterTime(){
		StartCoroutine (screen ());
	}

	public void showPause(){
		canvasPause.SetActive (true);
		PlayerPrefs.SetFloat ("AC_TIME", Time.timeScale);
		Time.timeScale = 0;
	}

	public void noRate(){
		PlayerPrefs.SetInt ("RATE", 100);
		canvasRate.SetActive (false);
	}

	public void laterRate(){
		PlayerPrefs.SetInt ("RATE", 0);
		canvasRate.SetActive (false);
	}

	public void resumeGame(){
		Time.timeScale = PlayerPrefs.GetFloat ("AC_TIME", 1);
		canvasPause.SetActive (false);
	}

	IEnumerator screen(){
		yield return new WaitForSeconds(4f);
		SceneManager.LoadScene ("StartScreen");
	}
}
