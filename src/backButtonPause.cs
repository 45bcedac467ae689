/*
 * Toggles a pause canvas with the Escape key, freezing game time while the canvas is shown.
 */
using UnityEngine;

public class backButtonPause : MonoBehaviour {
    public GameObject canvas;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!canvas.active)
            {
                canvas.SetActive(true);
                // The current time scale is saved before it is zeroed, so closing the canvas
                // restores that speed, or 1 if the key was never written.
                PlayerPrefs.SetFloat("AC_TIME", Time.timeScale);
                Time.timeScale = 0;
            }
            else
            {
                canvas.SetActive(false);
                Time.timeScale = PlayerPrefs.GetFloat("AC_TIME", 1);
            }
        }
	
	}
}
