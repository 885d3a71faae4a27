using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene, builds the objects that its job needs and runs frames.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        SceneManager.LoadScene("Test");
        Time.timeScale = 1;
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < System.Math.Round(seconds * 60); i++) Engine.Step(1 / 60f);
    }

    protected static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector2(x, y);
        return gameObject;
    }

    protected static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    protected static Collider2D Bullet(GameObject on) => Make("Bullet", on.transform.position.x, on.transform.position.y, "Playerbullet").AddComponent<Collider2D>();

    /// <summary>The live objects of that name, clones included.</summary>
    protected static GameObject[] Named(string name) => Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(o => o.name == name).ToArray();

    /// <summary>The Player, with its UI of three health icons.</summary>
    protected static PlayerScore Player(float x, float y)
    {
        var player = Make("Player", x, y, "Player").AddComponent<PlayerScore>();
        player.uiManager = new GameObject("UI").AddComponent<UIManager>();
        player.uiManager.healthIcons = new[] { 0, 1, 2 }.Select(i => new GameObject("Icon").AddComponent<UnityEngine.UI.Image>()).ToArray();
        return player;
    }

    protected static SpawnManager Spawner(float waitToWave)
    {
        var gameObject = Make("Spawn manager", 0, 10, "Spawnmanager");
        var spawner = gameObject.AddComponent<SpawnManager>();
        spawner._AudioSource = gameObject.AddComponent<AudioSource>();
        spawner._AudioClip1 = new AudioClip { length = 60 };
        spawner._AudioClip2 = new AudioClip { length = 60 };
        spawner.waitToWave = waitToWave;
        spawner.spawnPoint = Make("Spawn point", 0, 5).transform;
        return spawner;
    }
}
