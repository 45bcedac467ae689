using UnityEngine;
using UnityEngine.UI;

public class setLife : MonoBehaviour {

    private Text text;

	// Use this for initialization
	void Start () {
        text = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {

        // This is polled every frame, so lives lost in GameOver show at once.
        text.text = PlayerPrefs.GetInt("CURRENTLIFE", 1) + "";

	}
}
