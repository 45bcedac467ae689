/*
 * Drives the game-over screen and the shop scene through their public buy and select methods and
 * through simulated taps. Each test first seeds points, levels and ownership flags in PlayerPrefs,
 * then checks both the prefs the code writes back and the labels, sprites and objects it shows.
 * Prefs are set before a scene loads, so its scripts read them at start. Short Run calls let
 * per-frame updates and delayed scene loads take effect before the next assertion. The point
 * arithmetic in the asserts pins the current prices of upgrades, the power-up pack, skins and
 * colours.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 9 and 11: the game-over screen and the shop, where points buy upgrades, power-ups, skins and colours.</summary>
public class ShopTests : GameTest
{
    /// <summary>
    /// Reaches the game-over canvas through the GameOver component on Player and switches it on. It
    /// then runs a tenth of a second so gameOverManager can fill its texts before the caller reads
    /// them.
    /// </summary>
    static gameOverManager GameOverScreen()
    {
        var canvas = Find<GameOver>("Player").canvasGameOver;
        canvas.SetActive(true);
        Run(0.1f);
        return canvas.GetComponent<gameOverManager>();
    }

    [Fact]
    public void Game_over_screen_shows_the_run_and_sells_upgrades_and_power_ups()
    {
        PlayerPrefs.SetInt("SCORECURRENT", 500);
        PlayerPrefs.SetInt("HIGHSCORE", 12345);
        PlayerPrefs.SetString("ISHIGHSCORE", "true");
        PlayerPrefs.SetInt("TOTALPOINTS", 2500);
        Load("MainLevel");
        var screen = GameOverScreen();
        // Scores of 1000 or more are shown in thousands with two decimals and a k, so 12345 reads
        // 12.34k while 500 stays as is. ISHIGHSCORE set to true shows the highscore badge.
        Assert.Equal(("SCORE: 500", "HIGHSCORE\n12.34k", "2500 P", true), (screen.score.text, screen.highscore.text, screen.totalPoints.text, screen.highscoreImage.activeSelf));
        PlayerPrefs.SetInt("SCORECURRENT", 1500);
        PlayerPrefs.SetInt("HIGHSCORE", 20000);
        // No reload happens here, so the changed texts show that the screen re-reads the score
        // prefs while it is open.
        Run(0.1f);
        Assert.Equal(("SCORE: 1.50k", "HIGHSCORE\n20.00k"), (screen.score.text, screen.highscore.text));
        Assert.Equal(("150 P", "LV 1", "150 P", "LV 1"), (screen.upgradePointsTabText.text, screen.levelTabText.text, screen.upgradePointsLifeText.text, screen.levelLifeText.text));
        screen.buyTabUpgrade();
        screen.buyLifeUpgrade();
        screen.buyPowerUps();
        Run(0.1f);
        // Tab and life upgrades each cost 150 at level 1 and the power-up pack costs 1500, so 2500
        // - 150 - 150 - 1500 leaves 700. Each purchase either raises its level pref or sets
        // PWU_BUY.
        Assert.Equal((2, 2, "true", 700), (Pref("TAB"), Pref("LIFE"), PlayerPrefs.GetString("PWU_BUY", ""), Pref("TOTALPOINTS")));
        // The next prices grow differently per upgrade, 530 for tab and 576 for life, and the
        // pack's buy button is hidden once PWU_BUY is true.
        Assert.Equal(("530 P", "LV 2", "576 P", false), (screen.upgradePointsTabText.text, screen.levelTabText.text, screen.upgradePointsLifeText.text, screen.buttonBuyPowerUp.activeSelf));
        screen.changePwu();
        Run(0.1f);
        // changePwu makes BOMB the selected power-up, which swaps the button sprite and sets the
        // upgrade label to the bomb's price and level.
        Assert.Equal(("BOMB", screen.sBomb, "400P\nLV 1"), (PlayerPrefs.GetString("PWU", ""), screen.buttonPowerUp.image.sprite, screen.powerUpLevelText.text));
        screen.buyPowerUpUpgrade();
        // The bomb upgrade takes its 400 from the 700 left, leaving 300.
        Assert.Equal((2, 300), (Pref("BOMB_LV"), Pref("TOTALPOINTS")));
    }

    [Fact]
    public void Too_few_points_buy_nothing_on_the_game_over_screen()
    {
        // 149 is one short of the cheapest price, so every buy method must leave points, levels
        // and PWU_BUY at their defaults.
        PlayerPrefs.SetInt("TOTALPOINTS", 149);
        Load("MainLevel");
        var screen = GameOverScreen();
        screen.buyTabUpgrade();
        screen.buyLifeUpgrade();
        screen.buyPowerUps();
        screen.buyPowerUpUpgrade();
        Assert.Equal((149, 1, 1, 1, "false"), (Pref("TOTALPOINTS"), PlayerPrefs.GetInt("TAB", 1), PlayerPrefs.GetInt("LIFE", 1), PlayerPrefs.GetInt("FREEZE_LV", 1), PlayerPrefs.GetString("PWU_BUY", "false")));
    }

    [Fact]
    public void PlayAgain_starts_a_new_run()
    {
        PlayerPrefs.SetInt("LIFE", 3);
        Load("MainLevel");
        var screen = GameOverScreen();
        Time.timeScale = 0;
        PlayerPrefs.SetInt("SCORE", 70);
        // PlayAgain sets the time scale back to 1, hides the canvas, copies LIFE into CURRENTLIFE
        // and zeroes SCORE at once. The scene change only shows after the next Run.
        screen.PlayAgain();
        Assert.Equal((1f, false, 3, 0), (Time.timeScale, screen.canvas.activeSelf, Pref("CURRENTLIFE"), Pref("SCORE")));
        Run(0.1f);
        Assert.Equal("MainLevel", Engine.activeScene);
    }

    /// <summary>
    /// Sends OnMouseDown straight to the named object, so a tap needs no pointer input.
    /// </summary>
    static void Tap(string item) => GameObject.Find(item).SendMessage("OnMouseDown");

    /// <summary>
    /// Reads the Text on the first child of the item's first child, where shop items show their
    /// price or mark.
    /// </summary>
    static string Label(string item) => GameObject.Find(item).transform.GetChild(0).GetChild(0).GetComponent<Text>().text;

    [Fact]
    public void Shop_moves_the_camera_and_buys_then_chooses_skins_and_colours()
    {
        PlayerPrefs.SetInt("TOTALPOINTS", 5100);
        Load("Shop");
        Tap("TabColors");
        // The camera glides rather than jumps, so three seconds are run before checking that it
        // has reached x between 9 and 10.
        Run(3);
        Assert.InRange(GameObject.Find("Main Camera").transform.position.x, 9, 10);
        // An empty label marks the skin in use and ! marks the colour in use. Unbought items show
        // their 2500 P price.
        Assert.Equal(("", "2500 P", "!", "2500 P"), (Label("Skin0"), Label("Skin1"), Label("Color1"), Label("Color2")));
        // A first tap on an unowned item only buys it: 5100 - 2500 leaves 2600 and CURRENT_SKIN
        // stays SKIN_0. A second tap then selects it.
        Tap("Skin1");
        Assert.Equal(("true", "SKIN_0", 2600), (PlayerPrefs.GetString("SKIN_1_BUY_B", ""), PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0"), Pref("TOTALPOINTS")));
        Tap("Skin1");
        Tap("Color2");
        Tap("Color2");
        Run(0.1f);
        // Buying Color2 takes 2600 down to 100, and its second tap makes it the current colour.
        Assert.Equal(("SKIN_1", "COLOR_2", 100), (PlayerPrefs.GetString("CURRENT_SKIN", ""), PlayerPrefs.GetString("CURRENT_COLOR", ""), Pref("TOTALPOINTS")));
        // The chosen colour tints the chosen skin, while Skin0 keeps a different tint.
        Assert.Equal(new Color(201f/255f, 59f/255f, 59f/255f), Find<SpriteRenderer>("Skin1").color);
        Assert.Equal(new Color(119f/255f, 185f/255f, 76f/255f), Find<SpriteRenderer>("Skin0").color);
        Assert.Equal(("", "!", "2500 P"), (Label("Skin1"), Label("Color2"), Label("Color3")));
        // With only 100 points left, Color3 is neither bought nor charged.
        Tap("Color3");
        Assert.Equal(("false", 100), (PlayerPrefs.GetString("COLOR_3_BUY_B", "false"), Pref("TOTALPOINTS")));
    }

    [Fact]
    public void Shop_sells_the_power_up_pack_then_its_upgrades_and_HOME_goes_back()
    {
        PlayerPrefs.SetInt("TOTALPOINTS", 2000);
        PlayerPrefs.SetInt("BOMB_LV", 1);
        Load("Shop");
        // Before the pack is bought, the upgrade tap is refused even with 2000 points.
        Tap("BOMB_UP");
        Assert.Equal(2000, Pref("TOTALPOINTS"));
        Tap("BUY_PWU");
        Run(0.1f);
        // Buying the pack costs 1500, leaving 500, and hides the dot on the power-up tab.
        Assert.Equal(("true", 500, false), (PlayerPrefs.GetString("PWU_BUY", ""), Pref("TOTALPOINTS"), GameObject.Find("TabPowerUps").GetComponent<shopClickSprite>().dotPWU.activeSelf));
        Tap("BOMB_UP");
        Run(0.1f);
        // The bomb upgrade costs 400 at level 1, leaving 100, and its label moves on to 800P at
        // level 2.
        Assert.Equal((2, 100, "800P\nLV 2"), (Pref("BOMB_LV"), Pref("TOTALPOINTS"), Label("BOMB_UP")));
        // Home returns to the start screen after a frame.
        Tap("Home");
        Run(0.1f);
        Assert.Equal("StartScreen", Engine.activeScene);
    }
}
