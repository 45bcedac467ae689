/*
 * Keeps the background music in step with the stored "MUSIC" preference and shows the sound and
 * music states on two toggle buttons. Both preferences are stored as the strings "true" or
 * "false", and a missing key reads as "true", so audio is on by default. Start and Update each
 * look up the object named "Audio Background" and play or stop its AudioSource, and Update also
 * swaps both button sprites every frame. soundOnOff and musicOnOff only flip the stored string, so
 * their effect shows on the next Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class audioOnOff : MonoBehaviour
{
	// Use this for initialization
    public Button btnSound;
    public Button btnMusic;
    public Sprite spriteSoundOn;
    public Sprite spriteSoundOff;
    public Sprite spriteMusicOn;
    public Sprite spriteMusicOff;

    void Start ()
    {
        AudioSource audioS = GameObject.Find("Audio Background").GetComponent<AudioSource>();
        if (PlayerPrefs.GetString("MUSIC", "true").Equals("true"))
        {
            if (!audioS.isPlaying)
            {
                audioS = GameObject.Find("Audio Background").GetComponent<AudioSource>();
                audioS.Play();
            }
        }
        else
        {
            audioS = GameObject.Find("Audio Background").GetComponent<AudioSource>();
            audioS.Stop();
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetString("MUSIC", "true").Equals("true"))
        {
            AudioSource audioS = GameObject.Find("Audio Background").GetComponent<AudioSource>();
            // Play is called only when the source is not already playing, because calling it every
            // frame would keep restarting the clip from its beginning.
            if (!audioS.isPlaying)
            {
                audioS.Play();
            }
        }
        else
        {
            AudioSource audioS = GameObject.Find("Audio Background").GetComponent<AudioSource>();
            audioS.Stop();
        }
        if (PlayerPrefs.GetString("SOUND", "true").Equals("true"))
        {
            btnSound.image.sprite = spriteSoundOn;
        }
        else
        {
            btnSound.image.sprite = spriteSoundOff;
        }
        if (PlayerPrefs.GetString("MUSIC", "true").Equals("true"))
        {
            btnMusic.image.sprite = spriteMusicOn;
        }
        else
        {
            btnMusic.image.sprite = spriteMusicOff;
        }
	}

    public void soundOnOff()
    {
        if (PlayerPrefs.GetString("SOUND", "true").Equals("true"))
        {
            PlayerPrefs.SetString("SOUND", "false");
        }
        else
        {
            PlayerPrefs.SetString("SOUND", "true");
        }
    }

    public void musicOnOff()
    {
        if (PlayerPrefs.GetString("MUSIC", "true").Equals("true"))
        {
            PlayerPrefs.SetString("MUSIC", "false");
        }
        else
        {
            PlayerPrefs.SetString("MUSIC", "true");
        }
    }
}
