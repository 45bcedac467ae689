using UnityEngine;

public class canvasOnListener : MonoBehaviour {
    public GameObject canvasPause;
    public GameObject canvasGameOver;
	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        // Written every frame, so CANVASON tracks whether pause or game-over is showing.
        if (canvasPause.active || canvasGameOver.active)
        {
            PlayerPrefs.SetString("CANVASON", "true");
        }
        else
        {
            PlayerPrefs.SetString("CANVASON", "false");
        }
	}
}
