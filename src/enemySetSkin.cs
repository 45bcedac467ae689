/*
 * Sets this object's SpriteRenderer sprite once at start from the "CURRENT_SKIN" preference,
 * mapping "SKIN_0" through "SKIN_10" onto the eleven fields a to k in order.
 */
using UnityEngine;

public class enemySetSkin : MonoBehaviour {
    public Sprite a, b, c, d, e, f, g, h, i, j, k;
	// Use this for initialization
	void Start () {
        // A missing key reads as "SKIN_0" and gives sprite a. A value outside SKIN_0 to SKIN_10
        // matches no check and keeps the sprite the renderer already had. Each check reads the
        // preference again, but at most one can match because the compared strings are all
        // different.
        if (PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0").Equals("SKIN_0")) { GetComponent<SpriteRenderer>().sprite = a; }
        if (PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0").Equals("SKIN_1")) { GetComponent<SpriteRenderer>().sprite = b; }
        if (PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0").Equals("SKIN_2")) { GetComponent<SpriteRenderer>().sprite = c; }
        if (PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0").Equals("SKIN_3")) { GetComponent<SpriteRenderer>().sprite = d; }
        if (PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0").Equals("SKIN_4")) { GetComponent<SpriteRenderer>().sprite = e; }
        if (PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0").Equals("SKIN_5")) { GetComponent<SpriteRenderer>().sprite = f; }
        if (PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0").Equals("SKIN_6")) { GetComponent<SpriteRenderer>().sprite = g; }
        if (PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0").Equals("SKIN_7")) { GetComponent<SpriteRenderer>().sprite = h; }
        if (PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0").Equals("SKIN_8")) { GetComponent<SpriteRenderer>().sprite = i; }
        if (PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0").Equals("SKIN_9")) { GetComponent<SpriteRenderer>().sprite = j; }
        if (PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0").Equals("SKIN_10")) { GetComponent<SpriteRenderer>().sprite = k; }
	}
	
	// Update is called once per frame
	void Update () {
	}
}
