/*
 * Builds each scene in code, putting in place the objects, components and field links that the
 * game scripts expect to find once the scene has loaded. Start registers Build with Engine, so
 * every later scene load, whether from a test or from a script, comes back here by scene name.
 * New, Add, Art and NewButton are the shared builders. MainLevel also calls GameOverCanvas and
 * Enemy, and it hands their results to the manager and player scripts. Several fields on different
 * scripts are given the same object or sprite instance, so checks that compare them by reference
 * succeed.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene that a script loads, with the objects and fields that its scripts look up, as
/// the scene file would hold them. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>Starts the game at the named scene.</summary>
    public static void Start(string scene)
    {
        // The hook has to be set first, because Engine.Start ends by building the pending scene
        // through buildScene.
        Engine.buildScene = Build;
        Engine.Start(scene);
    }

    /// <summary>Frames of a tenth of a second; the key goes down in the first.</summary>
    public static void Run(float seconds, KeyCode key = KeyCode.None)
    {
        // Each frame is 0.1 s, so the count is seconds × 10 rounded. For example, 3.9 gives 39
        // frames and 0.3 gives 3. The key is pressed only in frame 0, so a held key never repeats.
        for (int i = 0; i < Math.Round(seconds * 10); i++) Engine.Frame(0.1f, i == 0 ? key : KeyCode.None);
    }

    static void Build(string scene)
    {
        // A name that matches none of the four checks prints this header and then builds an empty
        // scene.
        Console.WriteLine("== Scene " + scene);
        if (scene == "SplashScreen") Splash();
        if (scene == "StartScreen") StartScreen();
        if (scene == "MainLevel") MainLevel();
        if (scene == "Shop") Shop();
    }

    static GameObject New(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        // An object built inactive, or one under an inactive parent, is skipped by GameObject.Find
        // and by the per-frame Start and Update calls until someone activates it.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new() => New(name, parent).AddComponent<T>();

    /// <summary>
    /// A sprite here has a name and nothing else, so tests identify art by that name.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    static Button NewButton(string name, Transform parent = null)
    {
        var button = Add<Button>(name, parent);
        // Every Button built here also carries an Image on the same object.
        button.gameObject.AddComponent<Image>();
        return button;
    }

    static void Splash()
    {
        // A single StartScreen with startSplashScreen set drives this scene.
        New("Splash").AddComponent<StartScreen>().startSplashScreen = true;
        for (int i = 1; i <= 3; i++)
        {
            var dot = Add<Animator>("Dot" + i);
            // Each dot gets its own animation name, DotAnimation1 to DotAnimation3, which matches
            // its index.
            dot.gameObject.AddComponent<startAnimation>().animationName = "DotAnimation" + i;
        }
    }

    static void StartScreen()
    {
        Add<AudioSource>("Audio Background");
        // CanvasRate starts hidden. The same object is given to StartScreen.canvasRate and to
        // rateOrNot.canvas, so both scripts show and hide one canvas.
        var rate = New("CanvasRate", null, false);
        var canvas = New("Canvas");
        var start = canvas.AddComponent<StartScreen>();
        start.canvasRate = rate;
        canvas.AddComponent<rateOrNot>().canvas = rate;
        canvas.AddComponent<backButtonStart>().canvas = New("CanvasExit", null, false);
        var audio = canvas.AddComponent<audioOnOff>();
        audio.btnSound = NewButton("ButtonSound", canvas.transform);
        audio.btnMusic = NewButton("ButtonMusic", canvas.transform);
        audio.spriteSoundOn = Art("SoundOn");
        audio.spriteSoundOff = Art("SoundOff");
        audio.spriteMusicOn = Art("MusicOn");
        audio.spriteMusicOff = Art("MusicOff");
    }

    static void MainLevel()
    {
        Add<AudioSource>("Audio Background");
        var sounds = Add<AudioSource>("AudioSourceManager").gameObject;
        // CanvasPause is inactive, and PowerUpChoice is its child, so changePWU only runs its
        // Start and Update once the pause canvas is shown.
        var pause = New("CanvasPause", null, false);
        var choice = New("PowerUpChoice", pause.transform).AddComponent<changePWU>();
        // Icon is the first child of PowerUpChoice, and it is read by child index 0.
        Add<Image>("Icon", choice.transform);
        // These three sprites are reused below for BgManager and powerUpManager, so sprite
        // comparisons across those scripts match by reference.
        choice.sFreeze = Art("Freeze");
        choice.sBomb = Art("Bomb");
        choice.sOther = Art("Other");
        // The game-over canvas makes its own Freeze, Bomb and Other sprites. These are separate
        // instances and are not equal to the ones above.
        var gameOver = GameOverCanvas();

        var player = New("Player");
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<GameOver>().canvasGameOver = gameOver;
        player.GetComponent<GameOver>().lifeWeg = new AudioClip();
        player.AddComponent<setColorPlayer>().ps = Add<ParticleSystem>("PlayerParticles", player.transform);
        player.AddComponent<showAdInterstitial>();

        var manager = New("Manager");
        var bg = manager.AddComponent<BgManager>();
        bg.powerUpButton = NewButton("ButtonPowerUp");
        bg.particleSystemFreeze = Add<ParticleSystem>("ParticlesFreeze");
        // The freeze particle object exists from the start but stays hidden. The bomb particles
        // stay active.
        bg.particleSystemFreeze.gameObject.SetActive(false);
        bg.particleSystemBomb = Add<ParticleSystem>("ParticlesBomb");
        bg.canvasOther = New("CanvasOther", null, false);
        bg.canvasFreeze = New("CanvasFreeze", null, false);
        bg.powerUpLoader = New("PowerUpLoader");
        bg.freezeSprite = choice.sFreeze;
        bg.bombSprite = choice.sBomb;
        bg.otherSprite = choice.sOther;
        var listener = manager.AddComponent<canvasOnListener>();
        listener.canvasPause = pause;
        listener.canvasGameOver = gameOver;
        manager.AddComponent<backButtonPause>().canvas = pause;
        manager.AddComponent<StartScreen>().canvasPause = pause;
        var powerUps = manager.AddComponent<powerUpManager>();
        powerUps.powerUpButton = bg.powerUpButton;
        powerUps.spriteFreeze = choice.sFreeze;
        powerUps.spriteBomb = choice.sBomb;
        var spawn = manager.AddComponent<spawnEnemys>();
        // The enemy is built as a prefab and taken out of play. Only copies made through
        // Instantiate take part in frames.
        spawn.enemy = Enemy(sounds, bg.particleSystemBomb);
        spawn.spawnPoints = Enumerable.Range(0, 30).Select(i =>
        {
            var point = New("SpawnPoint" + i);
            // The 30 points lie evenly on a circle of radius 6 around the origin, 12° apart. For
            // example, i = 0 gives (6, 0, 0) and i = 15 gives about (-6, 0, 0).
            point.transform.position = new Vector3(6 * MathF.Cos(i * MathF.Tau / 30), 6 * MathF.Sin(i * MathF.Tau / 30), 0);
            return point;
        }).ToArray();

        // The three HUD texts each get their updater script on the same object.
        Add<Text>("Score").gameObject.AddComponent<setScore>();
        Add<Text>("Life").gameObject.AddComponent<setLife>();
        Add<Text>("TotalPoints").gameObject.AddComponent<setTotalPoints>();
    }

    static GameObject GameOverCanvas()
    {
        // The canvas is built inactive, and game over is expected to show it.
        // gameOverManager.canvas points back at this same object.
        var canvas = New("CanvasGameOver", null, false);
        var parent = canvas.transform;
        var manager = canvas.AddComponent<gameOverManager>();
        manager.canvas = canvas;
        manager.highscoreImage = New("ImageHighscore", parent, false);
        manager.buttonUpgradeTabText = NewButton("ButtonUpgradeTab", parent);
        manager.buttonUpgradeLifeText = NewButton("ButtonUpgradeLife", parent);
        manager.upgradePointsTabText = Add<Text>("PriceTab", parent);
        manager.upgradePointsLifeText = Add<Text>("PriceLife", parent);
        manager.totalPoints = Add<Text>("TotalPointsGameOver", parent);
        manager.score = Add<Text>("ScoreGameOver", parent);
        manager.highscore = Add<Text>("Highscore", parent);
        // ButtonBuyPowerUp is a plain object with no Button, unlike its neighbours.
        manager.buttonBuyPowerUp = New("ButtonBuyPowerUp", parent);
        manager.buttonPowerUp = NewButton("ButtonPowerUp", parent);
        manager.powerUpLevelText = Add<Text>("LevelPowerUp", parent);
        manager.levelTabText = Add<Text>("LevelTab", parent);
        manager.levelLifeText = Add<Text>("LevelLife", parent);
        manager.sFreeze = Art("Freeze");
        manager.sBomb = Art("Bomb");
        manager.sOther = Art("Other");
        return canvas;
    }

    /// <summary>The enemy prefab, its children in the order that EnemyLifeAndDestroy reads them.</summary>
    static GameObject Enemy(GameObject sounds, ParticleSystem bomb)
    {
        var enemy = New("Enemy");
        // Copies keep this tag, and copies are what FindGameObjectsWithTag("Enemy") counts.
        enemy.tag = "Enemy";
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Collider2D>();
        // Speed 0.1 is what makes a spawned enemy's velocity come out as -position × 0.1.
        enemy.AddComponent<EnemyMove>().speed = 0.1f;
        var life = enemy.AddComponent<EnemyLifeAndDestroy>();
        life.plop = new AudioClip();
        life.audioSourceManager = sounds;
        life.particleSystemBomb = bomb;
        var skin = enemy.AddComponent<enemySetSkin>();
        // Eleven skins, Skin0 to Skin10, are spread across fields a to k in order. For example,
        // the stored skin SKIN_3 should show the sprite named Skin3.
        var skins = Enumerable.Range(0, 11).Select(i => Art("Skin" + i)).ToArray();
        (skin.a, skin.b, skin.c, skin.d, skin.e, skin.f) = (skins[0], skins[1], skins[2], skins[3], skins[4], skins[5]);
        (skin.g, skin.h, skin.i, skin.j, skin.k) = (skins[6], skins[7], skins[8], skins[9], skins[10]);
        // The order of children matters. Child 0 is Canvas, whose child 0 is the LifeText label.
        // Shadow, Explode and BombExplode follow as children 1 to 3.
        Add<Text>("LifeText", New("Canvas", enemy.transform).transform);
        New("Shadow", enemy.transform);
        Add<ParticleSystem>("Explode", enemy.transform);
        life.particleSystemBombExplode = Add<ParticleSystem>("BombExplode", enemy.transform);
        return Engine.Prefab(enemy);
    }

    static void Shop()
    {
        var camera = New("Main Camera");
        // The camera sits at z = -10. The three tabs move it to x = 0, 10 and 20, keeping that
        // depth.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<backButtonShop>();
        var dot = New("DotPowerUps");
        Item("TabSkins", "SKINS", camera.transform, true).moveTo = new Vector3(0, 0, -10);
        Item("TabColors", "COLORS", camera.transform, true).moveTo = new Vector3(10, 0, -10);
        var tab = Item("TabPowerUps", "POWERUPS", camera.transform, true);
        tab.moveTo = new Vector3(20, 0, -10);
        tab.dotPWU = dot;
        Item("Home", "HOME", camera.transform, false);
        // Skins run from 0 to 10 inclusive, giving 11 items, while colours run from 1 to 4. Each
        // option name embeds its index, for example SKIN_3_BUY.
        for (int i = 0; i <= 10; i++) Item("Skin" + i, "SKIN_" + i + "_BUY", camera.transform, false).isSkin = true;
        for (int i = 1; i <= 4; i++) Item("Color" + i, "COLOR_" + i + "_BUY", camera.transform, false).isColor = true;
        // For these four items the game object name and the option string are the same.
        foreach (var option in new[] { "BUY_PWU", "FREEZE_UP", "BOMB_UP", "OTHER_UP" }) Item(option, option, camera.transform, false);
    }

    /// <summary>A shop sprite with its label at child 0's first child.</summary>
    static shopClickSprite Item(string name, string option, Transform camera, bool moveOrNot)
    {
        var item = New(name);
        item.AddComponent<SpriteRenderer>();
        // The label is reached through the Canvas child, which is child 0 of the item.
        Add<Text>("Label", New("Canvas", item.transform).transform);
        var click = item.AddComponent<shopClickSprite>();
        // Every item is given the camera transform, but only the tabs are built with moveOrNot
        // true.
        click.camera = camera;
        click.option = option;
        click.moveOrNot = moveOrNot;
        return click;
    }
}
