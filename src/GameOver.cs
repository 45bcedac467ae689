/*
 * Handles the player being hit by an enemy: each collision with an object tagged "Enemy" may play
 * a sound, removes one life and destroys the enemy. When lives reach zero, it shows the game-over
 * canvas, stores the run's score and highscore flag in PlayerPrefs, resets life, time and score
 * for the next run, and pauses the game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {

    public GameObject canvasGameOver;
    public AudioClip lifeWeg;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag.Equals("Enemy"))
        {
            // sound
            if(PlayerPrefs.GetString("SOUND", "true").Equals("true"))
            {
                AudioSource source = GameObject.Find("AudioSourceManager").GetComponent<AudioSource>();
                source.PlayOneShot(lifeWeg, 1.0f);
            }
            
            

            // Lives are kept in PlayerPrefs, so other scripts read the same count. For example, 1
            // becomes 0 here and triggers the game-over branch below.
            PlayerPrefs.SetInt("CURRENTLIFE", PlayerPrefs.GetInt("CURRENTLIFE", 1) - 1);

            Destroy(collision.gameObject);


            if (PlayerPrefs.GetInt("CURRENTLIFE", 1) <= 0)
            {
                
                canvasGameOver.SetActive(true);    
                // set current HS
                PlayerPrefs.SetInt("SCORECURRENT", PlayerPrefs.GetInt("SCORE", 0));
                // highscore check
                if(PlayerPrefs.GetInt("SCORECURRENT", 0) > PlayerPrefs.GetInt("HIGHSCORE", 0))
                {
                    PlayerPrefs.SetInt("HIGHSCORE", PlayerPrefs.GetInt("SCORE", 0));
                    PlayerPrefs.SetString("ISHIGHSCORE", "true");
                }
                else
                {
                    PlayerPrefs.SetString("ISHIGHSCORE", "false");
                }

                PlayerPrefs.SetInt("CURRENTLIFE", PlayerPrefs.GetInt("LIFE", 1));
                PlayerPrefs.SetInt("TIME", 0);
                PlayerPrefs.SetInt("SCORE", 0);                
                // Freezing the time scale pauses the game; PlayAgain sets it back to 1.
                Time.timeScale = 0;
            }
        }
    }
  
}
