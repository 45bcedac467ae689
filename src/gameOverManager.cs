using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game-over and upgrade screen, with all progress kept in PlayerPrefs. Start picks the
/// selected power-up from the PWU key. Every Update recomputes prices from the stored levels,
/// writes the selection index back to PWU, and refreshes the score, highscore, points and level
/// labels. Button handlers spend TOTALPOINTS on upgrades or cycle the selection, and their effects
/// appear on the next Update. PlayAgain undoes the pause set by the collision handler and reloads
/// the level.
/// </summary>
public class gameOverManager : MonoBehaviour {

    public GameObject highscoreImage;
    public Button buttonUpgradeTabText;
    public Button buttonUpgradeLifeText;
    public Text upgradePointsTabText;
    public Text upgradePointsLifeText;
    public Text totalPoints;
    public Text score;
    public Text highscore;
    public GameObject canvas;
    public GameObject buttonBuyPowerUp;
    public Button buttonPowerUp;
    public Text powerUpLevelText;
    public Text levelTabText;
    public Text levelLifeText;

    public Sprite sFreeze;
    public Sprite sBomb;
    public Sprite sOther;

    /// <summary>
    /// Update recomputes these prices every frame from the stored levels, and the buy methods
    /// compare points against these cached values.
    /// </summary>
    int preisTab;
    int preisLife;
    int preisLvFreeze;
    int preisLvBomb;
    int preisLvOther;
   

    /// <summary>
    /// Selected power-up index: 0 is FREEZE, 1 is BOMB and 2 is OTHER. changePwu cycles it, and
    /// Update maps it back to the PWU key.
    /// </summary>
    int pwu_count;
    
    // Use this for initialization
    void Start () {
        // A power-up upgrade costs 400 times its current level; for example, level 3 costs 1200.
        preisLvFreeze = 400 * PlayerPrefs.GetInt("FREEZE_LV", 1);
        preisLvBomb = 400 * PlayerPrefs.GetInt("BOMB_LV", 1);
        preisLvOther = 400 * PlayerPrefs.GetInt("OTHER_LV", 1);

        // Only an exact match sets pwu_count. Any other stored value leaves it at 0, so Update
        // then rewrites PWU as FREEZE.
        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("FREEZE"))
        {
            buttonPowerUp.image.sprite = sFreeze;
            pwu_count = 0;
            powerUpLevelText.text = preisLvFreeze + "P" + "\n" + "LV " + PlayerPrefs.GetInt("FREEZE_LV",1);
        }
        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("BOMB"))
        {
            buttonPowerUp.image.sprite = sBomb;
            pwu_count = 1;
            powerUpLevelText.text = preisLvBomb + "P" + "\n" + "LV " + PlayerPrefs.GetInt("BOMB_LV", 1);   
        }
        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("OTHER"))
        {
            buttonPowerUp.image.sprite = sOther;
            pwu_count = 2;
            powerUpLevelText.text = preisLvOther + "P" + "\n" + "LV " + PlayerPrefs.GetInt("OTHER_LV", 1);
        }

        
    }
	
	// Update is called once per frame
	void Update () {

        preisLvFreeze = 400 * PlayerPrefs.GetInt("FREEZE_LV", 1);
        preisLvBomb = 400 * PlayerPrefs.GetInt("BOMB_LV", 1);
        preisLvOther = 400 * PlayerPrefs.GetInt("OTHER_LV", 1);

        // Persisting the index here is what lets changePwu take effect. buyPowerUpUpgrade reads
        // PWU rather than pwu_count, so a new selection only counts once this frame has run.
        if (pwu_count == 0)
        {
            PlayerPrefs.SetString("PWU", "FREEZE");
            buttonPowerUp.image.sprite = sFreeze;
            pwu_count = 0;
            powerUpLevelText.text = preisLvFreeze + "P" + "\n" + "LV " + PlayerPrefs.GetInt("FREEZE_LV", 1);
        }

        if (pwu_count == 1)
        {
            PlayerPrefs.SetString("PWU", "BOMB");
            buttonPowerUp.image.sprite = sBomb;
            pwu_count = 1;
            powerUpLevelText.text = preisLvBomb + "P" + "\n" + "LV " + PlayerPrefs.GetInt("BOMB_LV", 1);
        }

        if (pwu_count == 2)
        {
            PlayerPrefs.SetString("PWU", "OTHER");
            buttonPowerUp.image.sprite = sOther;
            pwu_count = 2;
            powerUpLevelText.text = preisLvOther + "P" + "\n" + "LV " + PlayerPrefs.GetInt("OTHER_LV", 1);
        }

        // Prices grow as a power of the level. LIFE 1 costs 150, while LIFE 2 costs round(2^1.94 ×
        // 150) ≈ 576; with exponent 1.82, TAB 2 costs about 530.
        preisLife = Mathf.RoundToInt(Mathf.Pow(PlayerPrefs.GetInt("LIFE", 1), 1.94f) * 150);
        preisTab = Mathf.RoundToInt(Mathf.Pow(PlayerPrefs.GetInt("TAB", 1), 1.82f) * 150);
        

        // The buy button stays hidden once buyPowerUps has set PWU_BUY to true.
        if (PlayerPrefs.GetString("PWU_BUY", "false").Equals("true"))
        {
            buttonBuyPowerUp.SetActive(false);
        }
        else
        {
            buttonBuyPowerUp.SetActive(true);
        }      

        // Score
        if(PlayerPrefs.GetInt("SCORECURRENT", 0) > 1000)
        {
            float td = PlayerPrefs.GetInt("SCORECURRENT", 0) / 1000.0f;
            score.text = "SCORE: " + td.ToString("0.000").Replace(",", ".").Substring(0, td.ToString("0.000").Replace(",", ".").Length - 1) + "k";
        }
        else
        {
            score.text = "SCORE: " + PlayerPrefs.GetInt("SCORECURRENT", 0).ToString();
        }


        // Total Points
        totalPoints.text = PlayerPrefs.GetInt("TOTALPOINTS", 0) + " P";

        // Highscore
        if(PlayerPrefs.GetInt("HIGHSCORE", 0) > 1000)
        {
            float ts = PlayerPrefs.GetInt("HIGHSCORE", 0) / 1000.0f;
            highscore.text = "HIGHSCORE" + "\n" + ts.ToString("0.000").Replace(",", ".").Substring(0, ts.ToString("0.000").Replace(",", ".").Length - 1) + "k";
        }
        else
        {
            // At or below 1000, the highscore gets a " P" suffix, unlike the abbreviated "k" form.
            highscore.text = "HIGHSCORE" + "\n" + PlayerPrefs.GetInt("HIGHSCORE", 0) + " P";
        }


        if(PlayerPrefs.GetString("ISHIGHSCORE", "false").Equals("true"))
        {
            highscoreImage.SetActive(true);
        }

        // Get Upgrad Points
        upgradePointsLifeText.text = preisLife + " P";
        upgradePointsTabText.text = preisTab + " P";
        levelTabText.text = "LV " + PlayerPrefs.GetInt("TAB", 1);
        levelLifeText.text = "LV " + PlayerPrefs.GetInt("LIFE", 1);

        
	}

    /// <summary>
    /// Time scale must be reset because the collision handler set it to 0. LoadScene completes on a
    /// later frame, so the lines after it still run, and CURRENTLIFE takes the possibly upgraded
    /// LIFE value.
    /// </summary>
    public void PlayAgain()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("MainLevel");
        canvas.SetActive(false);
        PlayerPrefs.SetInt("CURRENTLIFE", PlayerPrefs.GetInt("LIFE", 1));
        PlayerPrefs.SetInt("TIME", 0);
        PlayerPrefs.SetInt("SCORE", 0);
    }


    /// <summary>
    /// Deducts the price cached by the last Update and raises TAB by one; with too few points,
    /// nothing happens.
    /// </summary>
    public void buyTabUpgrade()
    {
        if(PlayerPrefs.GetInt("TOTALPOINTS", 0) >= preisTab) 
        {
            PlayerPrefs.SetInt("TOTALPOINTS", PlayerPrefs.GetInt("TOTALPOINTS", 0) - preisTab);
            PlayerPrefs.SetInt("TAB", PlayerPrefs.GetInt("TAB", 1) + 1);
        }
        
    }

    public void buyLifeUpgrade()
    {
        if (PlayerPrefs.GetInt("TOTALPOINTS", 0) >= preisLife)
        {
            PlayerPrefs.SetInt("TOTALPOINTS", PlayerPrefs.GetInt("TOTALPOINTS", 0) - preisLife);
            PlayerPrefs.SetInt("LIFE", PlayerPrefs.GetInt("LIFE", 1) + 1);
        }
        
    }

    /// <summary>
    /// A flat 1500-point purchase; setting PWU_BUY to true hides the buy button from the next
    /// Update onward.
    /// </summary>
    public void buyPowerUps()
    {
        if(PlayerPrefs.GetInt("TOTALPOINTS", 0) >= 1500)
        {
            PlayerPrefs.SetInt("TOTALPOINTS", PlayerPrefs.GetInt("TOTALPOINTS", 0) - 1500);
            PlayerPrefs.SetString("PWU_BUY", "true");
        }
    }

    public void changePwu()
    {
        pwu_count++;
        if(pwu_count >= 3)
        {
            pwu_count = 0;
        }
        
    }

    /// <summary>
    /// Upgrades the power-up named by PWU at 400 times its level; for example, BOMB at level 2
    /// costs 800 and becomes level 3. At most one branch matches, since PWU holds a single value.
    /// </summary>
    public void buyPowerUpUpgrade()
    {

        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("FREEZE") && preisLvFreeze <= PlayerPrefs.GetInt("TOTALPOINTS", 0))
        {
            PlayerPrefs.SetInt("FREEZE_LV", PlayerPrefs.GetInt("FREEZE_LV", 1) + 1);
            PlayerPrefs.SetInt("TOTALPOINTS", PlayerPrefs.GetInt("TOTALPOINTS", 0) - preisLvFreeze);
        }
        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("BOMB") && preisLvBomb <= PlayerPrefs.GetInt("TOTALPOINTS", 0))
        {
            PlayerPrefs.SetInt("BOMB_LV", PlayerPrefs.GetInt("BOMB_LV", 1) + 1);
            PlayerPrefs.SetInt("TOTALPOINTS", PlayerPrefs.GetInt("TOTALPOINTS", 0) - preisLvBomb);
        }
        if (PlayerPrefs.GetString("PWU", "FREEZE").Equals("OTHER") && preisLvOther <= PlayerPrefs.GetInt("TOTALPOINTS", 0))
        {
            PlayerPrefs.SetInt("OTHER_LV", PlayerPrefs.GetInt("OTHER_LV", 1) + 1);
            PlayerPrefs.SetInt("TOTALPOINTS", PlayerPrefs.GetInt("TOTALPOINTS", 0) - preisLvOther);
        }

    }
}
