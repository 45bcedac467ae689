using UnityEngine;
using UnityEngine.UI;

public class setTotalPoints : MonoBehaviour {

    private Text text;

    void Start () {

        text = GetComponent<Text>();

    }
	
	// Update is called once per frame
	void Update () {

        // This is polled every frame, so points spent on upgrades show at once.
        text.text = PlayerPrefs.GetInt("TOTALPOINTS", 0) + " P";

	}
}
