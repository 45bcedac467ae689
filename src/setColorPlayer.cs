/*
 * Colors the player once at start from the CURRENT_COLOR key, which defaults to COLOR_1. Each of
 * the four recognised values sets the same opaque Color32 on both the SpriteRenderer and the
 * particle system's start color, so the sprite and its particles match. Any other stored value
 * leaves both colors as they were set in the scene.
 */
using UnityEngine;

public class setColorPlayer : MonoBehaviour {

    public ParticleSystem ps;

	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetString("CURRENT_COLOR", "COLOR_1").Equals("COLOR_1"))
        {
            GetComponent<SpriteRenderer>().color = new Color32(0xc9, 0x3b, 0x3b, 0xff);
            ps.startColor = new Color32(0xc9, 0x3b, 0x3b, 0xff);            
        }
        if (PlayerPrefs.GetString("CURRENT_COLOR", "COLOR_1").Equals("COLOR_2"))
        {
            GetComponent<SpriteRenderer>().color = new Color32(0x31, 0xbf, 0x84, 0xff);
            ps.startColor = new Color32(0x31, 0xbf, 0x84, 0xff);
        }
        if (PlayerPrefs.GetString("CURRENT_COLOR", "COLOR_1").Equals("COLOR_3"))
        {
            GetComponent<SpriteRenderer>().color = new Color32(0x43, 0xa6, 0xd8, 0xff);
            ps.startColor = new Color32(0x43, 0xa6, 0xd8, 0xff);
        }
        if (PlayerPrefs.GetString("CURRENT_COLOR", "COLOR_1").Equals("COLOR_4"))
        {
            GetComponent<SpriteRenderer>().color = new Color32(0xe9, 0x78, 0xd3, 0xff);
            ps.startColor = new Color32(0xe9, 0x78, 0xd3, 0xff);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
