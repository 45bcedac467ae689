/*
 * Lets the player cycle through three power-up choices and stores the one shown. Start maps the
 * stored "PWU" string ("FREEZE", "BOMB" or "OTHER") to an index from 0 to 2. changePwu advances
 * that index and wraps 2 back to 0. While "PWU_BUY" is "true", each Update writes the matching
 * name back to "PWU" and puts the matching sprite on the first child's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class changePWU : MonoBehaviour {
    private int pwu_count;
    public Sprite sFreeze;
    public Sprite sBomb;
    public Sprite sOther;
	// Use this for initialization
	void Start () {
        // A stored value other than these three matches no check and leaves pwu_count at its
        // default 0, which Update then treats as FREEZE.
        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("FREEZE"))
        {
            pwu_count = 0;
        }
        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("BOMB"))
        {
            pwu_count = 1;
        }
        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("OTHER"))
        {
            pwu_count = 2;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetString("PWU_BUY", "false").Equals("true"))
        {
            transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            if (pwu_count == 0)
            {
                PlayerPrefs.SetString("PWU", "FREEZE");
                transform.GetChild(0).gameObject.GetComponent<Image>().sprite = sFreeze;
            }
            if (pwu_count == 1)
            {
                PlayerPrefs.SetString("PWU", "BOMB");
                transform.GetChild(0).gameObject.GetComponent<Image>().sprite = sBomb;
            }
            if (pwu_count == 2)
            {
                PlayerPrefs.SetString("PWU", "OTHER");
                transform.GetChild(0).gameObject.GetComponent<Image>().sprite = sOther;
            }
        }
        else
        {
            // While "PWU_BUY" is not "true", the child image is made fully transparent and "PWU"
            // is left unchanged.
            transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
	}

    public void changePwu()
    {
        pwu_count++;
        if (pwu_count >= 3)
        {
            pwu_count = 0;
        }
    }
}
