/*
 * Checks the start-screen scripts and the menu, pause, back-key and audio behaviour they share
 * with the level and shop scenes. Tests call the public methods directly or feed Escape through
 * Run. They then check the prefs, time scale, canvases, active scene and quit flag these change.
 * Scene changes and prompts driven by per-frame updates are checked only after a short Run, since
 * they take effect a frame later.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 4: the start screen, the rate prompt, the back key, sound and music.</summary>
public class StartScreenTests : GameTest
{
    [Fact]
    public void StartMainLevel_resets_the_run_and_loads_MainLevel()
    {
        Load("StartScreen");
        PlayerPrefs.SetInt("LIFE", 3);
        PlayerPrefs.SetInt("SCORE", 50);
        PlayerPrefs.SetInt("TIME", 9);
        Time.timeScale = 0;
        // StartMainLevel copies LIFE into CURRENTLIFE, zeroes SCORE and TIME and restores the time
        // scale before the scene loads, so a run never starts paused.
        Find<StartScreen>("Canvas").StartMainLevel();
        Assert.Equal((3, 0, 0, 1f), (Pref("CURRENTLIFE"), Pref("SCORE"), Pref("TIME"), Time.timeScale));
        Run(0.1f);
        Assert.Equal("MainLevel", Engine.activeScene);
    }

    [Fact]
    public void Shop_and_start_screen_buttons_load_their_scenes()
    {
        Load("StartScreen");
        Find<StartScreen>("Canvas").startShop();
        Run(0.1f);
        Assert.Equal("Shop", Engine.activeScene);
        Load("MainLevel");
        Time.timeScale = 0;
        // In MainLevel the StartScreen component sits on Manager, and leaving for the start screen
        // sets the time scale back to 1.
        Find<StartScreen>("Manager").StartStartScreen();
        Run(0.1f);
        Assert.Equal(("StartScreen", 1f), (Engine.activeScene, Time.timeScale));
    }

    [Fact]
    public void Splash_screen_loads_the_start_screen_four_seconds_later()
    {
        Load("SplashScreen");
        // The splash waits four seconds: after 3.8 the scene is unchanged, and 0.2 more brings the
        // load.
        Run(3.8f);
        Assert.Equal("SplashScreen", Engine.activeScene);
        Run(0.2f);
        Assert.Equal("StartScreen", Engine.activeScene);
    }

    [Fact]
    public void Datenschutz_and_AGB_open_their_pages()
    {
        Load("StartScreen");
        var start = Find<StartScreen>("Canvas");
        // Printed captures what each method writes, which must contain the address of its page.
        Assert.Contains("https://gamestudio.example/site", Printed(start.StartDatenschutz));
        Assert.Contains("https://gamestudio.example/site/neue-agbs", Printed(start.StartAGB));
    }

    [Fact]
    public void Pause_keeps_the_time_scale_and_resume_gives_it_back()
    {
        Load("MainLevel");
        var start = Find<StartScreen>("Manager");
        Time.timeScale = 0.5f;
        // showPause stores the current scale of 0.5 in AC_TIME before freezing time, so resumeGame
        // gives back 0.5 rather than 1.
        start.showPause();
        Assert.Equal((true, 0f, 0.5f), (start.canvasPause.activeSelf, Time.timeScale, PlayerPrefs.GetFloat("AC_TIME", 1)));
        start.resumeGame();
        Assert.Equal((false, 0.5f), (start.canvasPause.activeSelf, Time.timeScale));
    }

    [Fact]
    public void Rate_prompt_shows_from_the_second_start_until_answered()
    {
        Load("StartScreen");
        var start = Find<StartScreen>("Canvas");
        // The first load leaves the prompt hidden while the second shows it after a frame, so
        // starts are counted across loads.
        Assert.False(start.canvasRate.activeSelf);
        Load("StartScreen");
        start = Find<StartScreen>("Canvas");
        Run(0.1f);
        Assert.True(start.canvasRate.activeSelf);
        // StartRate opens the store page, sets RATE to 100 and hides the prompt.
        Assert.Contains("play.google.com", Printed(start.StartRate));
        Assert.Equal((100, false), (Pref("RATE"), start.canvasRate.activeSelf));
        // With RATE at 100, the prompt stays hidden on later frames.
        Run(0.1f);
        Assert.False(start.canvasRate.activeSelf);
        // laterRate sets RATE to 0, and noRate sets it back to 100.
        start.laterRate();
        Assert.Equal(0, Pref("RATE"));
        start.noRate();
        Assert.Equal(100, Pref("RATE"));
    }

    [Fact]
    public void Back_key_on_the_start_screen_prompts_then_quits()
    {
        Load("StartScreen");
        var back = Find<backButtonStart>("Canvas");
        // A first Escape opens the quit prompt, which closes itself after about two seconds.
        Run(0.1f, KeyCode.Escape);
        Assert.True(back.canvas.activeSelf);
        Run(2.1f);
        Assert.False(back.canvas.activeSelf);
        // Escape after the prompt has closed only reopens it, while Escape pressed with the prompt
        // open quits.
        Run(0.1f, KeyCode.Escape);
        Assert.False(Engine.quit);
        Run(1, KeyCode.Escape);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Back_key_pauses_play_and_leaves_the_shop()
    {
        Load("MainLevel");
        var pause = Find<backButtonPause>("Manager").canvas;
        // Escape toggles pause during play, zeroing the time scale and then restoring it to 1.
        Run(0.1f, KeyCode.Escape);
        Assert.Equal((true, 0f), (pause.activeSelf, Time.timeScale));
        Run(0.1f, KeyCode.Escape);
        Assert.Equal((false, 1f), (pause.activeSelf, Time.timeScale));
        Load("Shop");
        // In the shop, Escape returns to the start screen.
        Run(0.1f, KeyCode.Escape);
        Assert.Equal("StartScreen", Engine.activeScene);
    }

    [Fact]
    public void Sound_and_music_switch_their_prefs_sprites_and_the_background_music()
    {
        Load("StartScreen");
        var audio = Find<audioOnOff>("Canvas");
        var music = Find<AudioSource>("Audio Background");
        Assert.True(music.isPlaying);
        // Each toggle writes false to its pref and swaps its button sprite. Turning music off
        // stops the background source, and turning it on again restarts it.
        audio.musicOnOff();
        audio.soundOnOff();
        Run(0.1f);
        Assert.Equal(("false", "false"), (PlayerPrefs.GetString("MUSIC", ""), PlayerPrefs.GetString("SOUND", "")));
        Assert.Equal((false, audio.spriteMusicOff, audio.spriteSoundOff), (music.isPlaying, audio.btnMusic.image.sprite, audio.btnSound.image.sprite));
        audio.musicOnOff();
        Run(0.1f);
        Assert.Equal((true, audio.spriteMusicOn), (music.isPlaying, audio.btnMusic.image.sprite));
    }

    [Fact]
    public void BgManager_keeps_the_music_in_step_during_play()
    {
        Load("MainLevel");
        var music = Find<AudioSource>("Audio Background");
        Assert.True(music.isPlaying);
        // Only the pref changes here, so the music stopping within a frame shows that the level's
        // music keeps in step with MUSIC while playing.
        PlayerPrefs.SetString("MUSIC", "false");
        Run(0.1f);
        Assert.False(music.isPlaying);
    }
}
