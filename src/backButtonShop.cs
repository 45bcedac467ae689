using UnityEngine;

public class backButtonShop : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Back from the shop always returns to StartScreen.
            Application.LoadLevel("StartScreen");
        }
	}
}
