/*
 * Plays the MainLevel scene and the splash scene through the Scenes builder and the stub engine,
 * then checks game rules through PlayerPrefs values, component fields and scene objects. Each test
 * sets prefs, loads a scene, and drives time with Run in 0.1 s frames. Because Time.deltaTime is
 * scaled, a slowed Time.timeScale stretches how much Run is needed for the same game time. Enemies
 * are either cloned from the spawner's prefab or spawned by the helpers. Damage comes from direct
 * calls to their mouse, particle and collision handlers.
 */
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 5 to 8 and 10 to 14: play in MainLevel, the ad, the dots and the Play Games check.</summary>
public class PlayTests : GameTest
{
    static GameObject[] Enemies() => GameObject.FindGameObjectsWithTag("Enemy");

    static EnemyLifeAndDestroy Enemy()
    {
        // The clone appears at (3, 0, 0). One frame is then run, so its Start sets health and
        // colour before the test reads them.
        var enemy = (GameObject)Object.Instantiate(Find<spawnEnemys>("Manager").enemy, new Vector3(3, 0, 0), Quaternion.identity);
        Run(0.1f);
        return enemy.GetComponent<EnemyLifeAndDestroy>();
    }

    /// <summary>
    /// A collision is simulated by sending OnCollisionEnter2D to Player with the enemy as the other
    /// object.
    /// </summary>
    static void Contact(EnemyLifeAndDestroy enemy) => GameObject.Find("Player").SendMessage("OnCollisionEnter2D", new Collision2D(enemy.gameObject));

    [Fact]
    public void Enemies_come_from_the_spawn_points_every_three_seconds_toward_the_centre_in_the_chosen_skin()
    {
        PlayerPrefs.SetString("CURRENT_SKIN", "SKIN_3");
        Load("MainLevel");
        // After 3.9 s no enemy exists yet, and 0.3 s later exactly one does. The next spawn
        // follows within another 3 s.
        Run(3.9f);
        Assert.Empty(Enemies());
        Run(0.3f);
        var enemy = Assert.Single(Enemies());
        var position = enemy.transform.position;
        Assert.Contains(Find<spawnEnemys>("Manager").spawnPoints, point => point.transform.position.Equals(position));
        // With speed 0.1, an enemy at p moves at -p × 0.1, which is toward the origin.
        Assert.Equal(new Vector2(-position.x * 0.1f, -position.y * 0.1f), enemy.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal("Skin3", enemy.GetComponent<SpriteRenderer>().sprite.name);
        Run(3);
        Assert.Equal(2, Enemies().Length);
    }

    [Fact]
    public void Enemy_health_comes_from_TIME_and_TAB_and_sets_its_colour()
    {
        Load("MainLevel");
        // TIME is set after the load, so it only affects enemies cloned later.
        PlayerPrefs.SetInt("TIME", 4);
        Assert.Equal(1, Enemy().lifePoints);
        PlayerPrefs.SetInt("TIME", 30);
        PlayerPrefs.SetInt("TAB", 2);
        var enemy = Enemy();
        Assert.InRange(enemy.lifePoints, 8, 20);
        // Health is overwritten and one frame is run, so the colour and label are recalculated
        // from the new value.
        enemy.lifePoints = 17;
        Run(0.1f);
        Assert.Equal(new Color(214f/255f, 107f/255f, 59f/255f), enemy.GetComponent<SpriteRenderer>().color);
        Assert.Equal("17", enemy.transform.GetChild(0).GetChild(0).GetComponent<Text>().text);
        enemy.lifePoints = 4;
        Run(0.1f);
        Assert.Equal(new Color(75f/255f, 178f/255f, 97f/255f), enemy.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void Taps_take_TAB_health_score_it_and_destroy_the_enemy_at_zero()
    {
        PlayerPrefs.SetInt("TAB", 2);
        Load("MainLevel");
        var enemy = Spawned(5)[0];
        enemy.OnMouseDown();
        // With TAB = 2, a health of 5 drops to 3. Score and total points each rise by 2, and
        // TOTALCLICK counts one tap.
        Assert.Equal((3, 2, 2, 1), (enemy.lifePoints, Pref("SCORE"), Pref("TOTALPOINTS"), Pref("TOTALCLICK")));
        enemy.OnMouseDown();
        enemy.OnMouseDown();
        // The third tap removes 2 more and leaves -1, but it scores only the 1 that remained, so
        // the score is 5 rather than 6.
        Assert.Equal((-1, 5, 5, 3), (enemy.lifePoints, Pref("SCORE"), Pref("TOTALPOINTS"), Pref("TOTALCLICK")));
        // Destruction happens at the end of a frame, so the enemy only disappears after this frame
        // runs.
        Run(0.1f);
        Assert.Empty(Enemies());
        Assert.Equal(1, Pref("TOTALDESTROY"));
    }

    [Fact]
    public void Taps_do_nothing_while_the_pause_canvas_shows()
    {
        Load("MainLevel");
        var enemy = Spawned(5)[0];
        Find<canvasOnListener>("Manager").canvasPause.SetActive(true);
        Run(0.1f);
        enemy.OnMouseDown();
        // A tap while paused does not change health, score or the click count.
        Assert.Equal((5, 0, 0), (enemy.lifePoints, Pref("SCORE"), Pref("TOTALCLICK")));
    }

    [Fact]
    public void An_enemy_reaching_the_player_costs_a_life_and_the_last_ends_the_run()
    {
        PlayerPrefs.SetInt("LIFE", 2);
        PlayerPrefs.SetInt("CURRENTLIFE", 2);
        PlayerPrefs.SetInt("HIGHSCORE", 10);
        Load("MainLevel");
        var enemies = Spawned(1, 1);
        // SCORE is set after spawning, so it is the score that game over should save.
        PlayerPrefs.SetInt("SCORE", 40);
        Contact(enemies[0]);
        Run(0.1f);
        Assert.Equal(1, Pref("CURRENTLIFE"));
        Assert.DoesNotContain(enemies[0].gameObject, Enemies());
        Contact(enemies[1]);
        Assert.True(Find<GameOver>("Player").canvasGameOver.activeSelf);
        // A score of 40 beats the highscore of 10, so it becomes the new highscore and ISHIGHSCORE
        // is set to "true".
        Assert.Equal((40, 40, "true"), (Pref("SCORECURRENT"), Pref("HIGHSCORE"), PlayerPrefs.GetString("ISHIGHSCORE", "")));
        // Game over refills CURRENTLIFE from LIFE (2), zeroes TIME and SCORE, and stops time.
        Assert.Equal((2, 0, 0, 0f), (Pref("CURRENTLIFE"), Pref("TIME"), Pref("SCORE"), Time.timeScale));
    }

    [Fact]
    public void A_score_below_the_highscore_keeps_it()
    {
        PlayerPrefs.SetInt("HIGHSCORE", 100);
        PlayerPrefs.SetString("ISHIGHSCORE", "true");
        Load("MainLevel");
        var enemy = Spawned(1)[0];
        PlayerPrefs.SetInt("SCORE", 40);
        Contact(enemy);
        // A score of 40 against a highscore of 100 leaves the highscore alone, and ISHIGHSCORE is
        // overwritten with "false".
        Assert.Equal((40, 100, "false"), (Pref("SCORECURRENT"), Pref("HIGHSCORE"), PlayerPrefs.GetString("ISHIGHSCORE", "")));
    }

    [Fact]
    public void Player_is_painted_in_the_chosen_colour()
    {
        PlayerPrefs.SetString("CURRENT_COLOR", "COLOR_3");
        Load("MainLevel");
        var player = Find<setColorPlayer>("Player");
        Assert.Equal(new Color32(0x43, 0xa6, 0xd8, 0xff), player.GetComponent<SpriteRenderer>().color);
        // The same colour goes to both the sprite and the particle start colour.
        Assert.Equal(new Color32(0x43, 0xa6, 0xd8, 0xff), player.ps.startColor);
    }

    [Fact]
    public void HUD_shows_score_in_thousands_lives_and_points()
    {
        Load("MainLevel");
        PlayerPrefs.SetInt("SCORE", 12345);
        PlayerPrefs.SetInt("CURRENTLIFE", 3);
        PlayerPrefs.SetInt("TOTALPOINTS", 40);
        Run(0.1f);
        Assert.Equal(("12.34k", "3", "40 P"), (Find<Text>("Score").text, Find<Text>("Life").text, Find<Text>("TotalPoints").text));
        PlayerPrefs.SetInt("SCORE", 1000);
        Run(0.1f);
        // 1000 stays plain while 2000 uses the k form, so the thousands format starts only above
        // 1000.
        Assert.Equal("1000", Find<Text>("Score").text);
        PlayerPrefs.SetInt("SCORE", 2000);
        Run(0.1f);
        Assert.Equal("2.00k", Find<Text>("Score").text);
    }

    [Fact]
    public void Power_up_button_shows_after_the_cooldown_and_freeze_halves_the_speed_for_its_time()
    {
        PlayerPrefs.SetString("PWU_BUY", "true");
        Load("MainLevel");
        var bg = Find<BgManager>("Manager");
        Run(22);
        // After 22 s the button is still hidden and the loader is showing. Another 1.2 s makes the
        // button appear and hides the loader.
        Assert.Equal((22, false, true), (Pref("TIME"), bg.powerUpButton.gameObject.activeSelf, bg.powerUpLoader.activeSelf));
        Run(1.2f);
        Assert.Equal((true, false), (bg.powerUpButton.gameObject.activeSelf, bg.powerUpLoader.activeSelf));
        bg.startPowerUp();
        Assert.Equal((0.5f, true), (Time.timeScale, bg.canvasFreeze.activeSelf));
        // While time is halved, 11 s of frames give only 5.5 s of game time, and 2 more seconds
        // add 1.0. Freeze therefore ends between 5.5 and 6.5 game seconds.
        Run(11);
        Assert.Equal(0.5f, Time.timeScale);
        Run(2);
        Assert.Equal((1f, false, false), (Time.timeScale, bg.canvasFreeze.activeSelf, bg.powerUpButton.gameObject.activeSelf));
    }

    [Fact]
    public void Bomb_particles_take_BOMB_LV_plus_one_from_each_enemy_hit()
    {
        PlayerPrefs.SetString("PWU", "BOMB");
        Load("MainLevel");
        var bg = Find<BgManager>("Manager");
        var enemy = Spawned(3)[0];
        bg.startPowerUp();
        Assert.Equal(11.39f, bg.particleSystemBomb.emissionRate);
        enemy.OnParticleCollision(bg.particleSystemBomb.gameObject);
        // One hit takes 2 health, leaving 1 of 3, and scores 2.
        Assert.Equal((1, 2), (enemy.lifePoints, Pref("SCORE")));
        enemy.OnParticleCollision(bg.particleSystemBomb.gameObject);
        Run(0.1f);
        // The second hit scores only the 1 left, bringing total points to 3.
        Assert.Equal((3, 1), (Pref("TOTALPOINTS"), Pref("TOTALDESTROY")));
        Run(9);
        Assert.Equal(0f, bg.particleSystemBomb.emissionRate);
    }

    [Fact]
    public void Other_damages_every_enemy_and_scores_no_more_than_each_had()
    {
        PlayerPrefs.SetString("PWU", "OTHER");
        Load("MainLevel");
        var enemies = Spawned(5, 15);
        Find<BgManager>("Manager").startPowerUp();
        // Each enemy loses 10 health. Scoring is capped per enemy at its remaining health, so the
        // total is 5 + 10 = 15.
        Assert.Equal((-5, 5), (enemies[0].lifePoints, enemies[1].lifePoints));
        Assert.Equal((15, 15), (Pref("SCORE"), Pref("TOTALPOINTS")));
    }

    [Fact]
    public void changePWU_cycles_the_power_up_choice()
    {
        PlayerPrefs.SetString("PWU_BUY", "true");
        Load("MainLevel");
        // The pause canvas is shown first, because PowerUpChoice is its child and is only active
        // while the canvas is.
        Find<canvasOnListener>("Manager").canvasPause.SetActive(true);
        var change = Find<changePWU>("PowerUpChoice");
        var icon = change.transform.GetChild(0).GetComponent<Image>();
        Run(0.1f);
        Assert.Equal(("FREEZE", change.sFreeze), (PlayerPrefs.GetString("PWU", ""), icon.sprite));
        change.changePwu();
        Run(0.1f);
        Assert.Equal(("BOMB", change.sBomb), (PlayerPrefs.GetString("PWU", ""), icon.sprite));
        change.changePwu();
        change.changePwu();
        Run(0.1f);
        // Three changes starting from FREEZE return to FREEZE, so the choice cycles through three
        // options.
        Assert.Equal("FREEZE", PlayerPrefs.GetString("PWU", ""));
    }

    [Fact]
    public void Power_up_button_shows_the_stored_choice_at_start()
    {
        PlayerPrefs.SetString("PWU", "BOMB");
        Load("MainLevel");
        var manager = Find<powerUpManager>("Manager");
        Assert.Equal(manager.spriteBomb, manager.powerUpButton.image.sprite);
    }

    class AdWatcher : MonoBehaviour
    {
        public float timeScaleWhileShown = -1;

        void onAppLovinEventReceived(string ev)
        {
            // Records the time scale in force at the moment the interstitial is shown.
            if (ev == "DISPLAYEDINTER") timeScaleWhileShown = Time.timeScale;
        }
    }

    [Fact]
    public void Interstitial_shows_from_the_fourth_load_and_stops_play_while_it_shows()
    {
        Load("MainLevel");
        Load("MainLevel");
        Load("MainLevel");
        Assert.Equal(3, Pref("WERBUNGCOUNT"));
        // Scenes.Start builds the scene without running a frame, so the watcher is added before
        // any Start call.
        Scenes.Start("MainLevel");
        var watcher = GameObject.Find("Player").AddComponent<AdWatcher>();
        Run(0.1f);
        Assert.True(GooglePlayGames.PlayGamesPlatform.DebugLogEnabled);
        // The ad shows with time stopped, the counter resets to 0, and time runs again afterwards.
        Assert.Equal((0f, 0, 1f), (watcher.timeScaleWhileShown, Pref("WERBUNGCOUNT"), Time.timeScale));
    }

    [Fact]
    public void Each_dot_plays_its_own_animation()
    {
        Load("SplashScreen");
        Assert.Equal(new[] { "DotAnimation1", "DotAnimation2", "DotAnimation3" },
            Enumerable.Range(1, 3).Select(i => Find<Animator>("Dot" + i).state));
    }

    [Fact]
    public void Only_positive_statuses_are_success()
    {
        Assert.True(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Success));
        // A status of zero is not success. Only positive statuses are.
        Assert.False(CommonTypesUtil.StatusIsSuccess((ResponseStatus)0));
        Assert.False(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Failure));
    }
}
