/*
 * Tests the start menu's StartGame script and the SpawnManager's waves. Menu checks cover the time
 * scale reset, the quit event and the load of the "_MainGame" scene. Wave checks cover the timing
 * of each wave, how many enemies it brings, where they appear, the boss every fifth wave and the
 * music clip used.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuAndWaveTests : SceneTest
{
    [Fact]
    public void Menu_ResetsTimeScale_StartsTheMainGame_AndQuits()
    {
        // Starting from 0 shows that adding StartGame itself sets the time scale back to 1.
        Time.timeScale = 0;
        var menu = new GameObject("Menu").AddComponent<StartGame>();
        Assert.Equal(1, Time.timeScale);

        int quits = 0;
        System.Action quit = () => quits++;
        Application.quitting += quit;
        menu.QuitGame();
        // The handler is removed before asserting so it does not stay on the static event.
        Application.quitting -= quit;
        Assert.Equal(1, quits);

        menu.GameStart();
        Assert.Equal("_MainGame", SceneManager.GetActiveScene().name);
        // Loading the new scene leaves no StartGame behind.
        Assert.Empty(Object.FindObjectsOfType<StartGame>());
    }

    [Fact]
    public void Waves_WaitWhileNothingIsAlive_ThenSpawnOneMoreEnemyEachWave()
    {
        var spawner = Spawner(waitToWave: 1);
        spawner.spawnInterval = 0.5f;
        spawner.enemyRoster = new[] { Prefab("E0"), Prefab("E1"), Prefab("E2"), Prefab("E3") };

        // 54 frames is still short of the one-second wait. At 66 frames the first wave has begun.
        Run(0.9f);
        Assert.Equal(0, spawner.waveCount);
        Run(0.2f);
        Assert.Equal(1, spawner.waveCount);
        Assert.Equal(1, spawner.remainingAlive);
        var first = Assert.Single(Named("E0(Clone)")).transform.position;
        // The spawn x is a whole number from -8 to 7, and y is the spawn point's 5.
        Assert.InRange(first.x, -8, 7);
        Assert.Equal(System.Math.Round(first.x), first.x);
        Assert.Equal(5, first.y);
        Assert.Same(spawner._AudioClip1, spawner._AudioSource.clip);

        // Wave 1 is not over while its enemy counts as alive.
        Run(2);
        Assert.Equal(1, spawner.waveCount);

        // Counting the enemy down ends wave 1. After another 1.1 seconds wave 2 starts, and its
        // second enemy follows one spawnInterval (0.5 s) later.
        spawner.DeductRemainingAlive(1);
        Run(1.1f);
        Assert.Equal(2, spawner.waveCount);
        Assert.Equal(1, spawner.remainingAlive);
        Run(0.5f);
        Assert.Equal(2, spawner.remainingAlive);
        Assert.Equal(2, Named("E3(Clone)").Length);
    }

    [Fact]
    public void BossWaves_EveryFifthWaveSpawnsOneBossToItsOwnMusic()
    {
        // A wait of 0 lets the next wave start on the first frame.
        var spawner = Spawner(waitToWave: 0);
        spawner.enemyRoster = new[] { Prefab("E0"), Prefab("E1"), Prefab("E2"), Prefab("E3") };
        spawner.bossRoster = new[] { Prefab("Boss") };
        // Placing the counters at wave 4 makes the next wave 5, a boss wave.
        spawner.waveCount = 4;
        spawner.monsterCount = 4;

        Run(1 / 60f);
        Assert.Equal(5, spawner.waveCount);
        Assert.Single(Named("Boss(Clone)"));
        Assert.Equal(1, spawner.remainingAlive);
        // bossWaveNum moves on to 10, the next boss wave.
        Assert.Equal(10, spawner.bossWaveNum);
        Assert.Same(spawner._AudioClip2, spawner._AudioSource.clip);
        Assert.True(spawner._AudioSource.isPlaying);

        // Once the boss is down, wave 6 brings six enemies back with the normal music.
        spawner.DeductRemainingAlive(1);
        Run(1 / 60f);
        Assert.Equal(6, spawner.waveCount);
        Assert.Same(spawner._AudioClip1, spawner._AudioSource.clip);
        Assert.Equal(1, spawner.remainingAlive);
        Run(0.1f);
        // Inactive prefabs are not found, so the six names starting with "E" are the spawned
        // clones.
        Assert.Equal(6, Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name.StartsWith("E")));
    }
}
