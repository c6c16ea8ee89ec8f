using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as play/ does, with its saved settings in a file of their own, and types its commands.
/// </summary>
static class Game
{
    public static StringWriter output;
    static string prefs;

    public static void Start(string saved = "")
    {
        prefs = Path.GetTempFileName();
        File.WriteAllText(prefs, saved);
        Restart();
    }

    /// <summary>
    /// A new start that reads back the same saved settings.
    /// </summary>
    public static void Restart()
    {
        PlayerPrefs.Open(prefs);
        Console.SetOut(output = new StringWriter());
        Program.Start();
        Program.Command("wait 1");
    }

    /// <summary>
    /// A new start that goes straight to the scene, as the menus would load it, where no enemy fires.
    /// </summary>
    public static void Play(int scene, int frames = 2, string saved = "")
    {
        Start(saved);
        Object.FindObjectOfType<SceneManagement>().loadScene(scene);
        Run("wait 1");
        Set(Find<sharedVariables>(), "maxShots", 0);
        Run("wait " + frames);
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    public static int Scene => SceneManager.GetActiveScene().buildIndex;

    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    public static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshPro>().text;

    public static IEnumerable<GameObject> Named(string prefix) => Engine.Objects().Where(g => g.name.StartsWith(prefix)).ToList();

    public static object Get(object target, string field) => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

    public static void Set(object target, string field, object value) => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    public static GameObject Prefab(int kind) => ((List<GameObject>)Get(Find<enemySpawner>(), "kindsOfEnemies"))[kind];

    /// <summary>
    /// An enemy shot falling from the point, the shot that the enemies fire.
    /// </summary>
    public static GameObject EnemyShot(float x, float y) => Object.Instantiate((GameObject)Get(Prefab(0).GetComponent<enemy_weapon>(), "shot"), new Vector3(x, y, 0), Quaternion.Euler(0, 0, 180));

    /// <summary>
    /// Moves the player under the target and fires once.
    /// </summary>
    public static void ShootAt(GameObject target)
    {
        GameObject.Find("Character").transform.position = new Vector3(target.transform.position.x, -3, 0);
        Run("Up", "wait 40");
    }
}
