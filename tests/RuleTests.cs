/*
 * Checks the single rules beneath the jobs after Play has loaded a scene. It covers score, ammo
 * and direction bounds, the spawn grid, wave-based and per-kind difficulty, the enemy shot
 * counter, removal of shots that leave the view, and the music chosen for each scene. Private
 * fields and the private setDifficulty are reached by name, so renaming them breaks these tests
 * only when they run.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// The rules that the jobs rest on, each path once.
/// </summary>
public class RuleTests
{
    [Fact]
    public void SharedVariablesTurnFloorRefuseAndKeepTheHigherScore()
    {
        Play(2, 400, "savedScore=0\nsavedHighScore=10\n");
        var vars = Find<sharedVariables>();
        int direction = vars.getDirection();
        // setDirection(0) reverses the current direction instead of storing zero, while 1 is
        // stored as given.
        vars.setDirection(0);
        Assert.Equal(-direction, vars.getDirection());
        vars.setDirection(1);
        Assert.Equal(1, vars.getDirection());

        // 5 points stay below the saved best of 10, so saving keeps 10; 7 more make 12, which
        // replaces it; subtracting 20 stops the score at 0.
        vars.incScore(5);
        vars.saveHighScore();
        Assert.Equal(10, PlayerPrefs.GetInt("savedHighScore"));
        vars.incScore(7);
        vars.saveHighScore();
        Assert.Equal(12, PlayerPrefs.GetInt("savedHighScore"));
        vars.incScore(-20);
        Assert.Equal(0, vars.getScore());

        // With no ammo, Up must fire no shot, and decAmmo returns false and keeps the count at
        // zero.
        vars.setAmmo(0);
        Run("Up");
        Assert.False(vars.decAmmo());
        Assert.Equal(0, vars.getAmmo());
        Assert.Empty(Named("shot(Clone)"));
    }

    [Fact]
    public void SpawnPlacesFillTheFirstRowFromMinusNineThenTheNextFromMinusEight()
    {
        Play(3, 125);
        var places = Named("portal(Clone)").Select(p => (p.transform.position.x, p.transform.position.y)).ToList();
        // Nine portals on row 3 at x from -9 to 7 in steps of 2 (for i = 8, -9 + 16 = 7), then a
        // tenth at (-8, 2), compared in the order they are listed.
        var expected = Enumerable.Range(0, 9).Select(i => (-9f + 2 * i, 3f)).Append((-8f, 2f)).ToList();
        Assert.Equal(expected, places);
    }

    [Fact]
    public void QuarantineDifficultyFollowsTheWaveNumber()
    {
        Play(5);
        var spawner = Find<enemySpawner>();
        GameObject enemy = Object.Instantiate(Prefab(3), new Vector3(0, 0, 0), Quaternion.identity);
        // Health expected for waves 1 to 9; it rises at waves 3, 5, 8 and 9, so wave 4 still gives
        // 5.
        int[] healthByWave = { 1, 1, 5, 5, 9, 9, 9, 10, 11 };
        for (int wave = 1; wave <= healthByWave.Length; wave++)
        {
            spawner.wave = wave;
            // A single enemy is reused: each pass sets the wave and then calls the private
            // setDifficulty on it through reflection.
            typeof(enemySpawner).GetMethod("setDifficulty", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(spawner, new object[] { enemy });
            Assert.Equal(healthByWave[wave - 1], Get(enemy.GetComponent<enemyShip>(), "health"));
        }
        Assert.Equal(7f, enemy.GetComponent<enemyMovement_yellow>().getSpeed());
        Assert.Equal(7f, Get(enemy.GetComponent<enemy_weapon>(), "bulletSpeed"));
    }

    [Fact]
    public void DifficultyStatsGoByNameAndOnlyAlienFiveDealsTwo()
    {
        Play(3);
        var difficulty = Find<enemyDifficulty>();
        GameObject five = Object.Instantiate(Prefab(2), new Vector3(0, 0, 0), Quaternion.identity);
        GameObject three = Object.Instantiate(Prefab(0), new Vector3(2, 0, 0), Quaternion.identity);
        // Medium gives kind 2 two damage and kind 0 one damage with 10 health; hard keeps both
        // damage values and gives health 15 and 20.
        difficulty.setEnemyDifficultyMed(five);
        difficulty.setEnemyDifficultyMed(three);
        Assert.Equal(2, Get(five.GetComponent<enemy_weapon>(), "damage"));
        Assert.Equal(1, Get(three.GetComponent<enemy_weapon>(), "damage"));
        Assert.Equal(10, Get(three.GetComponent<enemyShip>(), "health"));
        difficulty.setEnemyDifficultyHard(five);
        difficulty.setEnemyDifficultyHard(three);
        Assert.Equal(2, Get(five.GetComponent<enemy_weapon>(), "damage"));
        Assert.Equal(1, Get(three.GetComponent<enemy_weapon>(), "damage"));
        Assert.Equal(20, Get(three.GetComponent<enemyShip>(), "health"));
        Assert.Equal(15, Get(five.GetComponent<enemyShip>(), "health"));
    }

    [Fact]
    public void AnEnemyShotIsCountedOnlyWhenOneIsFired()
    {
        Play(2, 1);
        var vars = Find<sharedVariables>();
        Set(vars, "maxShots", 5);
        GameObject enemy = Object.Instantiate(Prefab(0), new Vector3(-6, 0, 0), Quaternion.identity);
        // With the shot limit at 5 and a shoot frequency of 1e6, the counter is compared with the
        // enemy shots present every 10 frames for 240 frames.
        enemy.GetComponent<enemy_weapon>().setShootFreq(1e6f);
        for (int i = 0; i < 24; i++)
        {
            Run("wait 10");
            Assert.Equal(Named("enemy shot(Clone)").Count(), Get(vars, "activeShots"));
        }
        Assert.NotEmpty(Named("enemy shot(Clone)"));
    }

    [Fact]
    public void TheBossCountsNoShotWhenItsRollFiresNone()
    {
        Play(4, 330);
        var vars = Find<sharedVariables>();
        Set(vars, "maxShots", 5);
        // With the boss weapon's frequency at int.MaxValue, 200 frames must leave activeShots at
        // 0.
        Set(Find<boss_weapon>(), "shootFrequency", int.MaxValue);
        Run("wait 200");
        Assert.Equal(0, Get(vars, "activeShots"));
    }

    [Fact]
    public void AShotThatFlewThroughAPauseIsRemovedWhenItLeavesTheView()
    {
        Play(2);
        GameObject shot = EnemyShot(-6, 0);
        // The shot keeps flying through a 5-frame pause and is expected to be gone 150 frames
        // after play resumes.
        Run("Escape", "wait 5", "Escape", "wait 150");
        Assert.False(shot);
    }

    [Fact]
    public void LoadingAPlayedSceneChangesTheMusicAndAnUnknownSoundPlaysNothing()
    {
        Start();
        var scenes = Find<SceneManagement>();
        // Expected music for scenes 0 to 5; an empty entry means no sound line at all.
        string[] music = { "", "", "main", "main", "boss_stage", "main" };
        for (int scene = 0; scene < music.Length; scene++)
        {
            // Clearing the captured output before each load leaves only that load's lines, and the
            // last sound line among them is compared.
            output.GetStringBuilder().Clear();
            scenes.loadScene(scene);
            Assert.Equal(music[scene] == "" ? "" : "sound: " + music[scene], output.ToString().Split('\n').Where(l => l.StartsWith("sound")).LastOrDefault()?.Trim() ?? "");
        }
        output.GetStringBuilder().Clear();
        Find<AudioManager>().PlaySound("nothing");
        Assert.Equal("", output.ToString());
    }
}
