using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the stored power-up on the button at scene start; keys other than FREEZE or BOMB leave the
/// sprite set in the editor.
/// </summary>
public class powerUpManager : MonoBehaviour
{
    public Sprite spriteFreeze;
    public Sprite spriteBomb;
    public Button powerUpButton;

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetString("PWU", "NULL").Equals("FREEZE"))
        {
            powerUpButton.image.sprite = spriteFreeze;
        }
        if (PlayerPrefs.GetString("PWU", "NULL").Equals("BOMB"))
        {
            powerUpButton.image.sprite = spriteBomb;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
