using UnityEngine;

public class rateOrNot : MonoBehaviour
{
    public GameObject canvas;

    // Start is called before the first frame update
    void Start()
    {
        // Counts scene starts, so the prompt appears from the second one.
        PlayerPrefs.SetInt("RATE", PlayerPrefs.GetInt("RATE",0)+1);
    }

    // Update is called once per frame
    void Update()
    {
        // Values of 100 or more hide the prompt.
        if (PlayerPrefs.GetInt("RATE", 0) >= 2 && PlayerPrefs.GetInt("RATE", 0) < 100)
        {
            canvas.SetActive(true);
        }
    }
}
