/*
 * Runs one purchasable power-up through PlayerPrefs. A coroutine adds one to TIME each second, and
 * Update compares TIME against two stored TIME marks. Using that comparison, Update shows or hides
 * the power-up button and loader and ends a timed effect. startPowerUp fires the effect named by
 * PWU and raises PWU_ON, which Update clears when a freeze or bomb runs out. Every frame, Update
 * also starts or stops the "Audio Background" source according to MUSIC.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BgManager : MonoBehaviour
{
    public Button powerUpButton;

    public ParticleSystem particleSystemFreeze;

    public ParticleSystem particleSystemBomb;

    public GameObject canvasOther;

    public Sprite freezeSprite;

    public Sprite bombSprite;

    public Sprite otherSprite;

    public GameObject powerUpLoader;

    public GameObject canvasFreeze;

    public AudioClip freezeSoundFx;
    public AudioClip otherSoundFx;

    public AudioClip bgMusic;

    /// <summary>
    /// TIME when the last power-up ended or fired; the button returns 23 seconds after it. It
    /// starts at 0, so the first use is possible once TIME reaches 23.
    /// </summary>
    int powerUpTimeNewStart;
    /// <summary>
    /// TIME when the running freeze or bomb began, used to decide when it expires.
    /// </summary>
    int powerUpTimeStart;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(setSeconds());
        // Reset on each start, so the cooldown and duration marks, both held in fresh fields,
        // count from the same zero.
        PlayerPrefs.SetInt("TIME", 0);
        PlayerPrefs.SetString("PWU_ON", "false");
    }

    // Update is called once per frame
    void Update()
    {

        if (PlayerPrefs.GetString("PWU_BUY", "false").Equals("true"))
        {
            powerUpButton.gameObject.SetActive(true);
            powerUpLoader.SetActive(true);
            
            if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("FREEZE"))
            {
               powerUpButton.image.sprite = freezeSprite;
            }
            if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("BOMB"))
            {
                powerUpButton.image.sprite = bombSprite;
            }
            if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("OTHER"))
            {
                powerUpButton.image.sprite = otherSprite;
            }
        // The sprite is picked while the button is active and then hidden; the cooldown check
        // below shows it again in the same frame once the wait is over.
        powerUpButton.gameObject.SetActive(false);
        }
        else
        {
            powerUpButton.gameObject.SetActive(false);
            powerUpLoader.SetActive(false);
        }

        // Cooldown: at least 23 counts of TIME after powerUpTimeNewStart.
        if (PlayerPrefs.GetString("PWU_BUY", "false").Equals("true") && PlayerPrefs.GetInt("TIME", 2) >= powerUpTimeNewStart + 23)
        {
            powerUpButton.gameObject.SetActive(true);
            powerUpLoader.SetActive(false);
        }

        if (PlayerPrefs.GetString("PWU_ON", "false").Equals("true"))
        {
            powerUpButton.gameObject.SetActive(false);

            // Freeze lasts 5 + round(FREEZE_LV * 0.35); FREEZE_LV 3 gives 5 + round(1.05) = 6, so
            // it ends once TIME exceeds start + 6. Ending restores normal time scale and starts
            // the cooldown.
            if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("FREEZE") && powerUpTimeStart + (5+(Mathf.RoundToInt(PlayerPrefs.GetInt("FREEZE_LV", 1) * 0.35f))) < PlayerPrefs.GetInt("TIME", 2)){
                PlayerPrefs.SetString("PWU_ON", "false");
                canvasFreeze.SetActive(false);
                Time.timeScale = 1;
                powerUpTimeNewStart = PlayerPrefs.GetInt("TIME", 2);
                powerUpLoader.SetActive(true);
            }
            // Bomb lasts 7 + BOMB_LV; BOMB_LV 2 ends it once TIME passes start + 9.
            if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("BOMB") && powerUpTimeStart + (7+(Mathf.RoundToInt(PlayerPrefs.GetInt("BOMB_LV", 1)))) < PlayerPrefs.GetInt("TIME", 2)){
                PlayerPrefs.SetString("PWU_ON", "false");
                particleSystemBomb.emissionRate = 0;
                powerUpTimeNewStart = PlayerPrefs.GetInt("TIME", 2);
                powerUpLoader.SetActive(true);
            }
        }


        if (PlayerPrefs.GetString("MUSIC", "true").Equals("true")) {

            // Found by name every frame; if no object has that name, Find returns null and the
            // call throws.
            AudioSource audio = GameObject.Find("Audio Background").GetComponent<AudioSource>();

            if (audio.isPlaying == false) {
            audio.Play();
            }
        } else {
            AudioSource audio = GameObject.Find("Audio Background").GetComponent<AudioSource>();
            audio.Stop();
        }
    }

    public void startPowerUp(){
        powerUpButton.gameObject.SetActive(false);

        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("FREEZE"))
        {
            PlayerPrefs.SetString("PWU_ON", "true");
            
            if (PlayerPrefs.GetString("SOUND", "true").Equals("true")){
                AudioSource source = GameObject.Find("AudioSourceManager").GetComponent<AudioSource>();

                source.PlayOneShot(freezeSoundFx, 1);
            }

            canvasFreeze.SetActive(true);
            powerUpTimeStart = PlayerPrefs.GetInt("TIME", 2);
            particleSystemFreeze.gameObject.SetActive(true);
            // setSeconds waits in scaled time, so while frozen TIME advances at half real speed
            // and the freeze lasts twice its count in real seconds.
            Time.timeScale = 0.5F;
            powerUpButton.gameObject.SetActive(false);
            
        }

        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("BOMB"))
        {
            PlayerPrefs.SetString("PWU_ON", "true");
            

            powerUpTimeStart = PlayerPrefs.GetInt("TIME", 2);
            particleSystemBomb.emissionRate = 11.39F;
            
        }

        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("OTHER"))
        {
            PlayerPrefs.SetString("PWU_ON", "true");

            if (PlayerPrefs.GetString("SOUND", "true").Equals("true")){
                AudioSource source = GameObject.Find("AudioSourceManager").GetComponent<AudioSource>();

                source.PlayOneShot(otherSoundFx, 1);
            }

            // Damage is OTHER_LV * 10 and hits only objects tagged "Enemy".
            GameObject[] allEnemies = GameObject.FindGameObjectsWithTag("Enemy");

            for (int i = 0; i < allEnemies.Length; i++)
            {

               
  
            // Awards the full damage when the enemy's life is at least the damage, otherwise its
            // life as points.
            if(allEnemies[i].GetComponent<EnemyLifeAndDestroy>().lifePoints >= (PlayerPrefs.GetInt("OTHER_LV", 1) * 10) ){
                PlayerPrefs.SetInt("SCORE",PlayerPrefs.GetInt("SCORE",0) + ((PlayerPrefs.GetInt("OTHER_LV", 1) * 10)));
                PlayerPrefs.SetInt("TOTALPOINTS",PlayerPrefs.GetInt("TOTALPOINTS",0) + ((PlayerPrefs.GetInt("OTHER_LV", 1) * 10)));
                } else{
                PlayerPrefs.SetInt("SCORE",PlayerPrefs.GetInt("SCORE",0) + (allEnemies[i].GetComponent<EnemyLifeAndDestroy>().lifePoints));
                PlayerPrefs.SetInt("TOTALPOINTS",PlayerPrefs.GetInt("TOTALPOINTS",0) + (allEnemies[i].GetComponent<EnemyLifeAndDestroy>().lifePoints));
                }
               // The full damage is taken even beyond the remaining life, so life can drop below
               // zero; 20 damage on 15 life scores 15 and leaves -5.
               allEnemies[i].GetComponent<EnemyLifeAndDestroy>().lifePoints = allEnemies[i].GetComponent<EnemyLifeAndDestroy>().lifePoints - (PlayerPrefs.GetInt("OTHER_LV", 1) * 10);
            }

            canvasOther.SetActive(true);
            // OTHER acts at once: the cooldown starts now and PWU_ON is cleared below, so Update
            // needs no expiry branch for it.
            powerUpTimeNewStart = PlayerPrefs.GetInt("TIME", 2);
            StartCoroutine(setOtherInVisible());
            PlayerPrefs.SetString("PWU_ON", "false");
        }

    }

    private IEnumerator setSeconds() {
     // WaitForSeconds follows Time.timeScale, so this tick slows during a freeze.
     yield return new WaitForSeconds(1);
     PlayerPrefs.SetInt("TIME", PlayerPrefs.GetInt("TIME", 2)+1);
        // Restarts itself so TIME keeps counting while the object lives.
        StartCoroutine(setSeconds());
    }

    private IEnumerator setOtherInVisible() {
     // Hides the OTHER canvas after 5 seconds of scaled time.
     yield return new WaitForSeconds(5);
     canvasOther.SetActive(false);
    }

}
