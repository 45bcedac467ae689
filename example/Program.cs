using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// A short fixed session, played as a player would: the splash screen, play on the start screen,
// enemies tapped until others reach the player and the lives are gone, the game-over screen, back
// to the start screen, into the shop, a tap on an item and HOME. Frames are a tenth of a second; a
// loaded scene starts in the frame after its load.
UnityEngine.Random.InitState(7);
Scenes.Start("SplashScreen");
Scenes.Run(5);
GameObject.Find("Canvas").GetComponent<StartScreen>().StartMainLevel();
Scenes.Run(0.2f);

var player = GameObject.Find("Player");
var gameOver = player.GetComponent<GameOver>().canvasGameOver;
for (int frame = 1; !gameOver.activeSelf; frame++)
{
    // Enemies that came in this frame start in the next one.
    var before = GameObject.FindGameObjectsWithTag("Enemy");
    Engine.Frame(0.1f);
    var enemies = GameObject.FindGameObjectsWithTag("Enemy").Intersect(before).ToList();
    foreach (var enemy in enemies.ToArray())
    {
        // The engine's physics: each enemy moves by its velocity and touches the player near the centre.
        var rb = enemy.GetComponent<Rigidbody2D>();
        enemy.transform.position = new Vector3(rb.position.x + rb.velocity.x * Time.deltaTime, rb.position.y + rb.velocity.y * Time.deltaTime, 0);
        if (Math.Abs(rb.position.x) < 0.5f && Math.Abs(rb.position.y) < 0.5f)
        {
            player.SendMessage("OnCollisionEnter2D", new Collision2D(enemy));
            enemies.Remove(enemy);
        }
    }
    // The player taps the nearest enemy five times a second.
    var nearest = enemies.OrderBy(e => Math.Abs(e.transform.position.x) + Math.Abs(e.transform.position.y)).FirstOrDefault();
    if (frame % 2 == 0 && nearest != null && !gameOver.activeSelf) nearest.SendMessage("OnMouseDown");
    if (frame % 50 == 0) Console.WriteLine($"TIME {PlayerPrefs.GetInt("TIME", 0)}: score {Text("Score")}, lives {Text("Life")}, points {Text("TotalPoints")}");
}

Scenes.Run(0.1f);
var screen = gameOver.GetComponent<gameOverManager>();
Console.WriteLine($"Game over: {screen.score.text}, {screen.highscore.text.Replace("\n", " ")}, {screen.totalPoints.text}");
Console.WriteLine($"Tap upgrade {screen.levelTabText.text} for {screen.upgradePointsTabText.text}, life upgrade {screen.levelLifeText.text} for {screen.upgradePointsLifeText.text}");
screen.buyTabUpgrade();
Scenes.Run(0.1f);
Console.WriteLine($"Bought the tap upgrade: {screen.levelTabText.text}, {screen.totalPoints.text} left");

GameObject.Find("Manager").GetComponent<StartScreen>().StartStartScreen();
Scenes.Run(0.2f);
var start = GameObject.Find("Canvas").GetComponent<StartScreen>();
Console.WriteLine("Rate prompt shown: " + start.canvasRate.activeSelf);
start.laterRate();
start.startShop();
Scenes.Run(0.2f);

GameObject.Find("TabColors").SendMessage("OnMouseDown");
Scenes.Run(1);
Console.WriteLine("Camera at " + GameObject.Find("Main Camera").transform.position);
Console.WriteLine($"{Label("Color2")} for COLOR_2, {PlayerPrefs.GetInt("TOTALPOINTS", 0)} P");
GameObject.Find("Color2").SendMessage("OnMouseDown");
Scenes.Run(0.1f);
Console.WriteLine($"After the tap: COLOR_2 owned {PlayerPrefs.GetString("COLOR_2_BUY_B", "false")}, {PlayerPrefs.GetInt("TOTALPOINTS", 0)} P");
GameObject.Find("Home").SendMessage("OnMouseDown");
Scenes.Run(0.1f);
Console.WriteLine("Session over in " + Engine.activeScene);

static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

static string Label(string name) => GameObject.Find(name).transform.GetChild(0).GetChild(0).GetComponent<Text>().text;
