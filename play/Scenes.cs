// The scenes that the engine would load, by build index, made the way the scripts look them up and read them:
// the objects, their components and the serialized values that a scene file would hold.
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code when the engine asks for a build index. Build always adds the
/// SceneManager object first, then builds the start menu for 0, the three-entry menu for 1, the
/// lose menu for 6 and a playable level for any other index. Make creates objects that join the
/// live scene at once, and Add fills a component's fields by name through reflection. Templates
/// such as shots, aliens, the boss, the shield and the repair drawing are built whole and then
/// pulled out of the scene with Engine.Prefab, so only copies made from them run. Some steps rely
/// on order, such as creating the menu object before it is looked up by name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The sound names in a fixed order: StartMenu makes the first three (menu, main, boss_stage)
    /// loop by their index, so inserting a name ahead of them changes which sounds loop.
    /// </summary>
    static readonly string[] sounds = { "menu", "main", "boss_stage", "spawn", "shoot", "damage", "explosion", "alien_death", "repair", "boss_cry", "boss_death", "game_over", "win" };

    public static void Build(int index)
    {
        Console.WriteLine("scene " + index);
        // Every scene, whatever its index, gets this object before anything else is built.
        Make("SceneManager").AddComponent<SceneManagement>();
        if (index == 0)
        {
            StartMenu();
        }
        else if (index == 1)
        {
            // Menu returns the hidden help_menu panel, so these level names go into that panel and
            // not among the visible main entries.
            GameObject levels = Menu("Campaign", "Quarantine", "Back");
            string[] names = { "Level 1", "Level 2", "Boss", "Back" };
            for (int i = 0; i < names.Length; i++)
            {
                // Stacks the names downwards from y 2: Level 1 at 2, Level 2 at 0, Boss at -2 and
                // Back at -4.
                Text(names[i], levels, 0, 2 - 2 * i);
            }
        }
        else if (index == 6)
        {
            GameObject lose = Make("lose menu");
            Text("Go back", lose, 0, 0);
            Text("Menu", lose, 0, -3);
            // The cursor object is a child of the lose menu at (-4, 0), level with Go back.
            Add<loseMenu>(lose, "alien", Make("alien", lose, -4, 0));
        }
        else
        {
            // Indices 2, 3 and 4 reach Level, and so does any other index not handled above; such
            // an index gets the one-of-each alien mix.
            Level(index);
        }
    }

    static void StartMenu()
    {
        GameObject audio = Make("audio");
        var output = new AudioMixerGroup();
        // One Sound per name, each with its own clip of the same name and all sharing one mixer
        // group, at volume and pitch 1; loop is true only for indices 0 to 2.
        Add<AudioManager>(audio, "sounds", sounds.Select((name, i) => new Sound { name = name, clip = new AudioClip { name = name }, output = output, volume = 1, pitch = 1, loop = i < 3 }).ToArray());
        audio.AddComponent<indestructable>();

        // Menu names its object menu, and the lookup a few steps below finds it by that name, so
        // this call must come first; Find returns the first active object with that name.
        GameObject help = Menu("Start", "Help", "Quit");
        Text("help", help, 0, 2, "Left and Right move, Up fires, Space shields, hold Down to repair, Escape pauses");
        // The slider is a child of the hidden help panel and runs from -80 to 0; the menu
        // component and the AudioBar both get this same slider.
        Slider volume = Make("volume", help, 0, -2).AddComponent<Slider>();
        volume.minValue = -80;
        volume.maxValue = 0;
        GameObject.Find("menu").GetComponent<menu>().volumeSlider = volume;
        AudioBar bar = Add<AudioBar>(Make("AudioBar"), "audioMixer", new AudioMixer(), "volumeSlider", volume);
        volume.onValueChanged.AddListener(bar.setAudio);

        // A root object placed at y 3, whose TextMeshPro is created here and handed to ShowScore.
        GameObject best = Make("best score", null, 0, 3);
        Add<ShowScore>(best, "scoreText", best.AddComponent<TextMeshPro>());
    }

    /// <summary>
    /// The menu object with its cursor and its two panels; returns help_menu, hidden at first.
    /// </summary>
    static GameObject Menu(params string[] entries)
    {
        GameObject menuObject = Make("menu");
        GameObject main = Make("main_menu", menuObject);
        // Entries run down from y 1 in steps of 2, so three entries sit at 1, -1 and -3.
        for (int i = 0; i < entries.Length; i++)
        {
            Text(entries[i], main, 0, 1 - 2 * i);
        }
        GameObject help = Make("help_menu", menuObject);
        // Inactive, so the panel and every child fail activeInHierarchy: Show skips them and
        // GameObject.Find cannot reach them until the panel is turned on.
        help.SetActive(false);
        // The cursor starts at (-2, 1), on the row of the first entry.
        Add<menu>(menuObject, "alien", Make("alien", menuObject, -2, 1), "main_menu", main, "help_menu", help);
        return help;
    }

    static void Level(int index)
    {
        GameObject camera = Make("Main Camera");
        Add<sharedVariables>(camera, "maxShots", 5, "maxAmmo", 45);
        // One enemy shot template, speed 3, shared by the boss and every alien kind.
        GameObject enemyShot = Shot<enemy_bulletpath>("enemy shot", 3f);
        // Index 4 builds the boss level; 2, 3 and any other index build an alien wave.
        if (index == 4)
        {
            GameObject boss = Make("alien_boss");
            Box(boss, 3, 1.5f);
            Add<boss_Movement>(boss, "movementSpeed", 3f);
            // Three fire points below the boss, at x -1.5, 1.5 and 0, each turned to fire
            // downwards; all of them use the shared enemy shot.
            Add<boss_weapon>(boss, "firepoint_left", FirePoint(boss, -1.5f), "firepoint_right", FirePoint(boss, 1.5f), "firepoint_middle", FirePoint(boss, 0), "shot", enemyShot, "shootFrequency", 2);
            Add<BossHealth>(boss, "health", 80, "myBoss", boss.transform);
            // Pulled from the scene together with its fire points, so the boss itself is never
            // updated; only copies made from it run.
            Engine.Prefab(boss);
            Add<bossSpawn>(camera, "boss", boss);
            GameObject bar = Make("HealthBar", null, 0, 5);
            Add<HealthBar>(bar, "slider", bar.AddComponent<Slider>());
        }
        else
        {
            // Six templates, alien_1 to alien_6, with kind k at list position k - 1, matching the
            // positions in howMany.
            var aliens = Enumerable.Range(1, 6).Select(kind => Alien(kind, enemyShot)).ToList();
            // Counts per kind by level: index 2 gives 5 of kind 1 and 4 of kind 2; index 3 gives
            // 4, 4 and 2 of kinds 3, 4 and 5; any other index gives one of each.
            int[] howMany = index == 2 ? new[] { 5, 4, 0, 0, 0, 0 } : index == 3 ? new[] { 0, 0, 4, 4, 2, 0 } : new[] { 1, 1, 1, 1, 1, 1 };
            // Both lists drop the kinds whose count is 0 with the same test, so they stay aligned:
            // for index 2 they become [alien_1, alien_2] and [5, 4].
            Add<enemySpawner>(camera, "kindsOfEnemies", aliens.Where((alien, i) => howMany[i] > 0).ToList(),
                "howManyEach", howMany.Where(n => n > 0).ToList(), "distanceRow1", 2f, "distanceRow2", 2f);
            camera.AddComponent<enemyDifficulty>();
        }

        var stations = new GameObject[5];
        for (int i = 0; i < stations.Length; i++)
        {
            // Five stations along y -4.3 at x = 4i - 8, which gives -8, -4, 0, 4 and 8.
            stations[i] = Make("station " + (i + 1), null, 4 * i - 8, -4.3f);
            Box(stations[i], 1.5f, 0.6f);
            Add<starbaseLogic>(stations[i], "health", 3, "station", stations[i].transform);
        }

        GameObject player = Make("Character", null, 0, -3);
        Box(player, 1, 1);
        Add<move2d>(player, "MovementSpeed", 5f);
        player.AddComponent<boundries>();
        // Made at the root rather than under the player, and turned into a template once it is
        // sized and set up.
        GameObject shield = Make("shield");
        Box(shield, 2, 0.4f);
        Add<shieldProperties>(shield, "MovementSpeed", 5f);
        Engine.Prefab(shield);
        // The fire point sits 0.6 above the player and the shield point 0.9 above, and neither is
        // turned, unlike the enemies' fire points; the player's shot template moves at 10 against
        // the enemy shot's 3.
        Add<weapon>(player, "firepoint", Make("fire point", player, 0, 0.6f).transform, "shot", Shot<bulletpath>("shot", 10f),
            "shieldPoint", Make("shield point", player, 0, 0.9f).transform, "shield", shield);
        GameObject drawing = Make("repair drawing");
        Engine.Prefab(drawing);
        // The stations go in twice, as objects and as their transforms, in the same order, so
        // index i names the same station in both arrays.
        Add<repair>(player, "space_stations", stations, "space_station_pos", stations.Select(s => s.transform).ToArray(), "repairAnimation", drawing);
        Add<playerHealth>(player, "health", 3, "player", player.transform);

        // Placed at y 20, far outside the view's half-height of 6.
        Make("portal", null, 0, 20);
        Make("explosion", null, 2, 20);
        Make("bullet_explosions", null, 4, 20);

        GameObject pause = Make("pause");
        GameObject pauseMenuObject = Make("pause_menu", pause);
        Text("Resume", pauseMenuObject, 0, 0);
        Text("Menu", pauseMenuObject, 0, -2);
        // The cursor sits at (-4, 0) beside Resume, as a child of the pause panel.
        Add<pauseMenu>(pause, "alien", Make("alien", pauseMenuObject, -4, 0), "pause_menu", pauseMenuObject);

        // Text gives the screen both its message and its object name; the screen is hidden right
        // after its components are added, so Show and Find leave it out until it is shown.
        GameObject loseScreen = Text("loseScreen", null, 0, 0, "Mission failed").gameObject;
        loseScreen.AddComponent<Lose>();
        loseScreen.SetActive(false);
        GameObject winScreen = Text("winScreen", null, 0, 0, "Mission complete").gameObject;
        winScreen.AddComponent<Win>();
        winScreen.SetActive(false);
        // winLose and the HUD below both receive these same two screen objects.
        Add<winLose>(Make("winLose"), "loseScreen", loseScreen, "winScreen", winScreen);

        GameObject hudObject = Make("HUD");
        // Three life markers at x -9, -8 and -7 (i - 10 for i from 1 to 3) on y -4.8; the HUD
        // texts get an empty string so that Text does not fall back to the object's name.
        Add<hud>(hudObject, "player", player, "space_stations", stations, "lives", Enumerable.Range(1, 3).Select(i => Make("life " + i, hudObject, i - 10, -4.8f)).ToArray(),
            "loseScreen", loseScreen, "winScreen", winScreen, "pause_menu", pauseMenuObject,
            "ammoText", Text("ammo", hudObject, -8, 4.5f, ""), "waveText", Text("wave", hudObject, 0, 4.5f, ""), "scoreText", Text("score", hudObject, 8, 4.5f, ""));

        Add<rotate2d>(Make("rock", null, 6, 0), "speed", 20f);
    }

    /// <summary>
    /// Every kind gets the same collider, components and values; only the name alien_k tells the
    /// kinds apart.
    /// </summary>
    static GameObject Alien(int kind, GameObject shot)
    {
        GameObject alien = Make("alien_" + kind);
        Box(alien, 1, 0.8f);
        Add<enemyShip>(alien, "health", 1);
        Add<enemyMovement_yellow>(alien, "movementSpeed", 1f);
        Add<enemy_weapon>(alien, "firepoint", FirePoint(alien, 0), "shot", shot, "shootFrequency", 2f, "bulletSpeed", 2f, "damage", 1);
        Engine.Prefab(alien);
        return alien;
    }

    /// <summary>
    /// A fire point below its ship, turned 180° so that shots leave downwards.
    /// </summary>
    static Transform FirePoint(GameObject ship, float x)
    {
        Transform point = Make("fire point", ship, x, -0.8f).transform;
        point.localRotation = Quaternion.Euler(0, 0, 180);
        return point;
    }

    /// <summary>
    /// Builds a shot template with T set to the given speed and given its own Rigidbody2D. The
    /// rigidbody also lets the frame loop move the shot by its velocity and test it for trigger
    /// overlaps, which the loop skips for pairs with no rigidbody.
    /// </summary>
    static GameObject Shot<T>(string name, float speed) where T : Component
    {
        GameObject shot = Make(name);
        Box(shot, 0.2f, 0.4f);
        Add<T>(shot, "speed", speed, "rb", shot.AddComponent<Rigidbody2D>());
        Engine.Prefab(shot);
        return shot;
    }

    /// <summary>
    /// The new object joins the live scene as soon as it is constructed. The parent is set before
    /// localPosition, so x and y end up relative to the parent: setting the parent keeps the world
    /// origin, and the local position then overwrites it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static TextMeshPro Text(string name, GameObject parent, float x, float y, string text = null)
    {
        TextMeshPro t = Make(name, parent, x, y).AddComponent<TextMeshPro>();
        // A null text falls back to the object's name; an empty string stays empty.
        t.text = text ?? name;
        return t;
    }

    static void Box(GameObject g, float width, float height)
    {
        g.AddComponent<Collider2D>().size = new Vector2(width, height);
    }

    /// <summary>
    /// Adds the component with its serialized fields, given as name and value pairs.
    /// </summary>
    static T Add<T>(GameObject g, params object[] fields) where T : Component
    {
        T c = g.AddComponent<T>();
        // Fields come as name and value pairs, so the count must be even.
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Looks up an instance field of T, public or private, by its exact name. A name with
            // no such field leaves GetField null and the call throws, and SetValue throws if the
            // value does not fit the field's type.
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        }
        return c;
    }
}
