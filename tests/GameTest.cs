using System;
using System.Linq;
using UnityEngine;
using Xunit;

// PlayerPrefs, Time and the scene are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with empty PlayerPrefs and loads its scene through the example's own code.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(1);
    }

    /// <summary>Loads the scene and runs its first frame.</summary>
    protected static void Load(string scene)
    {
        Scenes.Start(scene);
        Engine.Frame(0.1f);
    }

    protected static void Run(float seconds, KeyCode key = KeyCode.None) => Scenes.Run(seconds, key);

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>Right after MainLevel loads: lets the spawner bring one enemy for each health given
    /// (at TIME 4, 7 and so on), lets them start, then gives them that health.</summary>
    protected static EnemyLifeAndDestroy[] Spawned(params int[] lives)
    {
        Run(1.3f + 3 * lives.Length);
        var enemies = GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<EnemyLifeAndDestroy>()).ToArray();
        for (int i = 0; i < lives.Length; i++) enemies[i].lifePoints = lives[i];
        return enemies;
    }

    protected static int Pref(string key) => PlayerPrefs.GetInt(key, 0);

    protected static string Printed(Action action)
    {
        var old = Console.Out;
        var printed = new System.IO.StringWriter();
        Console.SetOut(printed);
        try { action(); } finally { Console.SetOut(old); }
        return printed.ToString();
    }
}
