/*
 * Shows SCORE every frame, abbreviating values above 1000 to thousands with two decimals. For
 * example, 2500 formats as "2.500", loses its last digit and becomes "2.50k".
 */
using UnityEngine;
using UnityEngine.UI;

public class setScore : MonoBehaviour {

    private Text text;

	// Use this for initialization
	void Start () {
        text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		
        if(PlayerPrefs.GetInt("SCORE", 0) > 1000)
        {
            float td = PlayerPrefs.GetInt("SCORE", 0) / 1000.0f;
            text.text = "" + td.ToString("0.000").Replace(",", ".").Substring(0, td.ToString("0.000").Replace(",", ".").Length - 1) + "k";
        }
        else
        {
            text.text = PlayerPrefs.GetInt("SCORE", 0) + "";
        }

	}
}
