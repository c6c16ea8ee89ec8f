/*
 * Drives the game through the Game helpers to check each job end to end. Each test starts afresh,
 * either from a saved-settings string or through Play into a scene where no enemy fires. It types
 * key, hold and wait commands, then reads the result from the scene index, text components, the
 * captured console lines for sound and scene, and private fields fetched by reflection. The
 * expected values rest on the frame counts given to wait and hold, so a change to timing in the
 * game can move them. Game keeps the output writer and the settings file in static fields, so the
 * tests run one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// One test for each job in the plan, on its main path.
/// </summary>
public class JobTests
{
    [Fact]
    public void StartShowsMenuMusicBestScoreAndSavedVolume()
    {
        // Settings go one per line as key=value, and Start writes them to a new temporary file
        // that PlayerPrefs opens.
        Start("savedHighScore=7\nsavedVolume=-20\n");
        Assert.Contains("sound: menu", output.ToString());
        Assert.Equal("Best Score: 7", Text("best score"));
        // The stub slider clamps any value to its range, so this also checks that -20 lies within
        // it.
        Assert.Equal(-20, Find<AudioBar>().volumeSlider.value);
    }

    [Fact]
    public void StartMenuMovesTheCursorAndChooses()
    {
        Start();
        Run("Down", "Down");
        Assert.Equal(-3, GameObject.Find("alien").transform.localPosition.y);
        Run("Up", "Up", "Return");
        Assert.Equal(1, Scene);
        // Each Start gives fresh menus, so the S and Space keys are checked from the top entry:
        // two steps down and a choice set Engine.quit.
        Start();
        Run("S", "S", "Space");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void HelpSetsTheVolumeAndTheNextStartRestoresIt()
    {
        Start();
        Run("Down", "Return");
        Assert.NotNull(GameObject.Find("help_menu"));
        // From a start with no saved volume, 15 held frames of Left are expected to leave the
        // mixer at -15.
        Run("hold Left 15");
        Find<AudioBar>().audioMixer.GetFloat("volume", out float volume);
        Assert.Equal(-15, volume);
        Run("Return");
        Assert.NotNull(GameObject.Find("main_menu"));
        // Restart reopens the same settings file, so the volume set in the help menu has to have
        // been written to it.
        Restart();
        Assert.Equal(-15, Find<AudioBar>().volumeSlider.value);
    }

    [Fact]
    public void LevelSelectOpensTheLevelsQuarantineAndBack()
    {
        Start();
        // The first Return from the start menu loads scene 1, as the previous test shows; the rest
        // of the sequence is counted within that scene.
        Run("Return", "Return", "Down", "Down", "Return");
        Assert.Equal(4, Scene);
        Assert.Contains("sound: boss_stage", output.ToString());
        Start();
        // This path leaves a submenu and comes back up three rows before its two Returns reach
        // scene 2 with the main music.
        Run("Return", "Return", "Down", "Down", "Down", "Return", "Up", "Up", "Up", "Return", "Return");
        Assert.Equal(2, Scene);
        Assert.Contains("sound: main", output.ToString());
        Start();
        // From scene 1, the second entry loads scene 5 and the third goes back to scene 0.
        Run("Return", "Down", "Return");
        Assert.Equal(5, Scene);
        Start();
        Run("Return", "Down", "Down", "Return");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void LevelIsWonByShootingEveryEnemyAndTheNextLevelFollows()
    {
        Play(2, 60);
        Run("Up");
        Assert.Equal("Ammo: 20", Text("ammo"));
        // The long wait lets the wave arrive; Named returns a list made before the loop, so
        // enemies destroyed during it do not change the loop.
        Run("wait 340");
        // The rock's direction is stored now to check later that it has turned by the time the
        // level is won.
        Vector3 rock = GameObject.Find("rock").transform.up;
        foreach (GameObject enemy in Named("alien_"))
        {
            ShootAt(enemy);
        }
        // ShootAt places the player under each target and fires once, so nine enemies give 9
        // points and take the ammo from 20 to 11.
        Assert.Equal("Score: 9", Text("score"));
        Assert.Equal("Ammo: 11", Text("ammo"));
        Assert.NotEqual(rock.x, GameObject.Find("rock").transform.up.x);
        Assert.NotNull(GameObject.Find("winScreen"));
        Run("Escape");
        Assert.Equal(1, Time.timeScale);
        // 240 frames after the win, scene 3 loads, and its score text still reads 9, so the score
        // carries over.
        Run("wait 240");
        Assert.Equal(3, Scene);
        Run("wait 2");
        Assert.Equal("Score: 9", Text("score"));
        Run("wait 500");
        Assert.Equal(10, Get(Named("alien_3").First().GetComponent<enemyShip>(), "health"));
    }

    [Fact]
    public void EnemyShotsCostLivesStationHealthAndPoints()
    {
        Play(2);
        // The score starts at 30 so the losses can be seen: the two shots fall onto the player and
        // station 1 and leave 15.
        Find<sharedVariables>().incScore(30);
        EnemyShot(0, -1.5f);
        EnemyShot(-8, -3.3f);
        Run("wait 30");
        Assert.Equal(2, Find<playerHealth>().getHealth());
        Assert.Null(GameObject.Find("life 3"));
        Assert.Equal(2, GameObject.Find("station 1").GetComponent<starbaseLogic>().getHealth());
        Assert.Equal("Score: 15", Text("score"));
        GameObject.Find("station 1").GetComponent<starbaseLogic>().setHealth(1);
        EnemyShot(-8, -3.3f);
        Run("wait 30");
        Assert.Null(GameObject.Find("station 1"));
        // Destroying the station takes the score to 0 rather than below it, and leaves an
        // explosion behind.
        Assert.Equal("Score: 0", Text("score"));
        Assert.NotEmpty(Named("explosion(Clone)"));
    }

    [Fact]
    public void ShieldFollowsThePlayerAndStopsShots()
    {
        Play(2, 400);
        Run("Space", "hold Right 30");
        GameObject shield = GameObject.Find("shield(Clone)");
        // The last argument is a precision of three decimal places for the x comparison.
        Assert.Equal(GameObject.Find("Character").transform.position.x, shield.transform.position.x, 3);
        GameObject shot = EnemyShot(shield.transform.position.x, 0);
        // The Up pressed under the shield must fire nothing: ammo stays at 20 and no player shot
        // exists.
        Run("wait 60", "Up");
        Assert.Equal(20, Find<sharedVariables>().getAmmo());
        Assert.Equal(3, Find<playerHealth>().getHealth());
        Assert.False(shot);
        Assert.Empty(Named("shot(Clone)"));
        Run("Space");
        Assert.Null(GameObject.Find("shield(Clone)"));
    }

    [Fact]
    public void HoldingDownTwoSecondsRepairsTheStationsAndAddsAmmo()
    {
        Play(2);
        var station = GameObject.Find("station 2").GetComponent<starbaseLogic>();
        station.setHealth(1);
        // A 60-frame hold of S leaves the station at 1, while a 125-frame hold of Down repairs it
        // to 3 and raises ammo to 45.
        Run("hold S 60");
        Assert.Equal(1, station.getHealth());
        Run("hold Down 125");
        Assert.Equal(3, station.getHealth());
        Assert.Equal(45, Find<sharedVariables>().getAmmo());
        Assert.Contains("sound: repair", output.ToString());
    }

    [Fact]
    public void LosingTheLastLifeSavesTheBestScoreAndOpensTheLoseMenu()
    {
        Play(2);
        Find<sharedVariables>().incScore(12);
        // Three damage takes every life at once; three frames later the lose screen, the game-over
        // sound and a best score of 12 are expected.
        Find<playerHealth>().TakeDamage(3);
        Run("wait 3");
        Assert.NotNull(GameObject.Find("loseScreen"));
        Assert.Contains("sound: game_over", output.ToString());
        Assert.Equal(12, PlayerPrefs.GetInt("savedHighScore"));
        Run("wait 240");
        Assert.Equal(6, Scene);
        Run("Return");
        Assert.Equal(2, Scene);
        Run("wait 2");
        // The stations are copied to a list first, so the loop does not walk the live objects
        // while the damage destroys them.
        foreach (starbaseLogic s in Engine.Objects().Select(g => g.GetComponent<starbaseLogic>()).Where(s => s != null).ToList())
        {
            s.TakeDamage(3);
        }
        // With every station gone, the lose menu appears again, and its second entry leads back to
        // scene 0.
        Run("wait 245", "Down", "Return");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void PauseStopsTimeAndFireUntilResumedAndItsMenuReturnsToTheStart()
    {
        Play(2, 400);
        Run("Up", "Escape");
        Vector3 shot = GameObject.Find("shot(Clone)").transform.position;
        // While paused, the shot must not move, and the Up pressed during the pause must add no
        // second shot.
        Run("wait 20", "Up");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(shot.y, GameObject.Find("shot(Clone)").transform.position.y);
        Assert.Single(Named("shot(Clone)"));
        Run("Escape", "wait 5");
        Assert.True(GameObject.Find("shot(Clone)").transform.position.y > shot.y);
        Run("Escape", "Down", "Return");
        // Carriage returns are removed so the check holds with either line ending; the output must
        // end with the menu music and the load of scene 0.
        Assert.EndsWith("sound: menu\nscene 0\n", output.ToString().Replace("\r", ""));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BossTakesEightyHitsThenTheStartShowsTheNewBestScore()
    {
        Play(4, 330);
        var bar = GameObject.Find("HealthBar").GetComponent<Slider>();
        Assert.Equal(80, bar.value);
        // One real hit lowers the bar by one and scores a point; the remaining 79 go straight
        // through BossHealth.TakeDamage.
        ShootAt(GameObject.Find("alien_boss(Clone)"));
        Assert.Equal(79, bar.value);
        Assert.Equal("Score: 1", Text("score"));
        for (int i = 0; i < 79; i++)
        {
            Find<BossHealth>().TakeDamage(1);
        }
        Run("wait 2");
        Assert.Contains("sound: boss_death", output.ToString());
        Assert.NotNull(GameObject.Find("winScreen"));
        Run("wait 240");
        Assert.Equal(0, Scene);
        Run("wait 1");
        // The boss score of 1 becomes the best score shown once scene 0 returns.
        Assert.Equal("Best Score: 1", Text("best score"));
    }

    [Fact]
    public void QuarantineSendsALargerWaveWhenTheFieldIsClear()
    {
        Play(5, 330);
        Assert.Equal(5, Named("alien_").Count());
        foreach (GameObject enemy in Named("alien_"))
        {
            ShootAt(enemy);
        }
        Run("wait 240");
        Assert.Equal("Enemy wave: 2", Text("wave"));
        // After five kills and 240 frames, wave 2 is expected to hold between 10 and 18 enemies,
        // both bounds included.
        Assert.InRange(Find<enemySpawner>().getEnemies(), 10, 18);
    }
}
