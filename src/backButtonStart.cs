/*
 * Makes the Escape key quit only on a second press: the first press shows a canvas and opens a
 * two-second window in which another press quits.
 */
using UnityEngine;
using System.Collections;

public class backButtonStart : MonoBehaviour {
    private int x;
    public GameObject canvas;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (x == 1)
            {
                Application.Quit();
            }
            else
            {
                StartCoroutine(setX());
                canvas.SetActive(true);
            }
        }
	}

    /// <summary>
    /// Holds x at 1 for two seconds, then clears it and hides the canvas again.
    /// </summary>
    IEnumerator setX()
    {
        x = 1;
        yield return new WaitForSeconds(2);
        x = 0;
        canvas.SetActive(false);
    }
}
