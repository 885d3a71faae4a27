// The start: does the engine's part for the scripts in src/, through the engine's stand-in in
// stubs/UnityEngine. It builds what the scenes hold, runs frames of 1/60 s of game time and plays
// the player's part in the plainest way. Art and sound are blank.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Program
{
    static int Main(string[] args)
    {
        // Game seconds to run, read from the first argument with the invariant culture so that
        // "12.5" parses the same on every machine; with no argument it runs 30 s, which is 1800
        // frames of the loop below.
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 30;

        // The menu's Start button.
        Menu().GameStart();
        // Prints the name of the scene that is active after GameStart; MainGame then builds into
        // the scene the objects that _MainGame holds.
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        var (player, spawner) = MainGame();

        string last = null;
        // The frame count is compared as a float, so 30 s runs frames 1 to 1800 and a fractional
        // length such as 0.5 s runs frames 1 to 30.
        for (int frame = 1; frame <= seconds * 60; frame++)
        {
            // Each frame adds 1/60 s of game time at a timeScale of 1, so Time.time after frame n
            // is about n/60.
            Engine.Step(1 / 60f);
            // Every half second the player's shot appears on the nearest enemy.
            var nearest = frame % 30 != 0 ? null : Object.FindObjectsOfType<baseFSM>().Select(e => e.transform)
                .Concat(Object.FindObjectsOfType<BossFSM>().Select(b => b.transform))
                .OrderBy(e => Vector2.Distance(e.position, player.transform.position)).FirstOrDefault();
            // nearest is null on the 29 frames in 30 whose number is not a multiple of 30, and
            // also when no enemy or boss is live, so at most one shot is made each half second.
            if (nearest != null)
            {
                // The shot is made on the enemy's centre after this frame's Step, so its default
                // 0.5 radius first overlaps the enemy in the next Step's trigger pass; its
                // lifeDuration of 0.5 s equals the gap between shots.
                var bullet = Make("Player bullet", nearest.position, "Playerbullet");
                bullet.AddComponent<Collider2D>();
                bullet.AddComponent<Lifetime>().lifeDuration = 0.5f;
            }

            // Only the first live boss is reported, and its life joins the line only once the
            // spawner has made one.
            var boss = Object.FindObjectsOfType<BossFSM>().FirstOrDefault();
            string state = $"wave {spawner.waveCount}, alive {spawner.remainingAlive}, score {player.score}, lives {player.lives}"
                + (boss != null ? $", boss life {boss.currentlife}" : "");
            // A line is printed only when the state text changes, so quiet frames add no output;
            // the format {Time.time,7:F2} right-aligns the time in 7 characters with two decimals,
            // as in "  12.50s".
            if (state != last) Console.WriteLine($"{Time.time,7:F2}s  {state}");
            last = state;
        }

        bool quit = false;
        // The handler must be attached before QuitGame runs, or the quitting event would be raised
        // with no listener; the exit code is 0 only when the event fired.
        Application.quitting += () => quit = true;
        // The menu's Quit button.
        Menu().QuitGame();
        Console.WriteLine(quit ? "quit" : "the application did not quit");
        return quit ? 0 : 1;
    }

    static StartGame Menu()
    {
        SceneManager.LoadScene("Menu");
        // LoadScene empties the scene first, so the StartGame component must be created after the
        // load, on a new object; the second call, before QuitGame, also clears every game object.
        return new GameObject("Menu").AddComponent<StartGame>();
    }

    static GameObject Make(string name, Vector3 position, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = position;
        return gameObject;
    }

    /// <summary>An inactive object that Instantiate clones, as a prefab.</summary>
    static GameObject Prefab(string name, float radius)
    {
        var prefab = Make(name, Vector2.zero);
        // The prefab is inactive, so it gets no Start, Update or triggers of its own; the clones
        // that Instantiate makes are set active.
        prefab.SetActive(false);
        // A radius of 0 gives no collider at all, as with the explosion.
        if (radius > 0) prefab.AddComponent<Collider2D>().radius = radius;
        return prefab;
    }

    /// <summary>What the scene _MainGame holds.</summary>
    static (PlayerScore, SpawnManager) MainGame()
    {
        // The Player sits at (0, -4) with the tag Player, which baseFSM.Start uses to find its
        // target.
        var player = Make("Player", new Vector2(0, -4), "Player");
        player.AddComponent<Collider2D>();
        var score = player.AddComponent<PlayerScore>();
        score.uiManager = new GameObject("UI").AddComponent<UIManager>();
        // Three icons give PlayerScore three lives when its Start runs in the first Step.
        score.uiManager.healthIcons = Enumerable.Range(1, 3).Select(i => new GameObject("Health " + i).AddComponent<Image>()).ToArray();

        Make("Main Camera", new Vector3(0, 0, -10)).AddComponent<CameraFollow>().Player = player;
        new GameObject("Cursor").AddComponent<CursorScript>().cursorTexture = new Texture2D();

        Make("WP", new Vector2(0, 3), "WP");
        Make("WP_Left", new Vector2(-5, 3), "WP_Left");
        Make("WP_Right", new Vector2(5, 3), "WP_Right");
        // These three points are shared by all the enemies; baseFSM.Start picks one of them with
        // Random.Range(0, 3).
        var points = new[] { new Vector2(-4, 1), new Vector2(0, 2), new Vector2(4, 1) }.Select(p => Make("Point", p).transform).ToArray();

        var explosion = Prefab("Explosion", 0);
        explosion.AddComponent<Lifetime>().lifeDuration = 1;

        var little = Prefab("Little octopus", 0.4f);
        var littleFsm = little.AddComponent<LittleOctopusFSM>();
        littleFsm.movementSpeed = 1.5f;
        littleFsm.targetTransform = points;
        little.AddComponent<LittleOctopusCollider>();

        // Builds one roster prefab: an octopus gets an OctopusFSM with spawn points, anything else
        // gets an Animator and a JellyfishFSM; both kinds get speed, points and a
        // JellyfishCollider.
        GameObject Enemy(string name, float speed, float delay, bool octopus)
        {
            var enemy = Prefab(name, 0.5f);
            baseFSM fsm;
            if (octopus)
            {
                var octopusFsm = enemy.AddComponent<OctopusFSM>();
                octopusFsm.delay = delay;
                octopusFsm.fireRate = 4;
                octopusFsm.jellyfishSpawn = little;
                // The points are made at world positions (-0.6, -0.6), (0, -0.6) and (0.6, -0.6),
                // then parented with SetParent, which keeps those positions; because the prefab
                // sits at the origin, they stay 0.6 below each clone, and Clone copies the
                // children and points jfSpawnPoint at the clone's own points.
                octopusFsm.jfSpawnPoint = new[] { -0.6f, 0, 0.6f }.Select(x => Make("Spawn point", new Vector2(x, -0.6f)).transform).ToArray();
                foreach (var spawnPoint in octopusFsm.jfSpawnPoint) spawnPoint.SetParent(enemy.transform);
                fsm = octopusFsm;
            }
            else
            {
                // Only jellyfish get an Animator, so the GetComponent in baseFSM.Start leaves anim
                // null on octopuses.
                enemy.AddComponent<Animator>();
                var jellyfishFsm = enemy.AddComponent<JellyfishFSM>();
                jellyfishFsm.delay = delay;
                fsm = jellyfishFsm;
            }
            fsm.movementSpeed = speed;
            fsm.targetTransform = points;
            enemy.AddComponent<JellyfishCollider>().explosionPlayer = explosion;
            return enemy;
        }

        var shot = Prefab("Boss shot", 0.5f);
        shot.AddComponent<ProjectileScript>();
        shot.AddComponent<Lifetime>().lifeDuration = 3;
        shot.AddComponent<ProjectileCollider>().explosionPlayer = explosion;

        var boss = Prefab("Boss", 1);
        var bossFsm = boss.AddComponent<BossFSM>();
        bossFsm.moveSpeed = 1;
        bossFsm.idleTime = 2;
        bossFsm.fireRate = 1.5f;
        bossFsm.projectile = shot;
        boss.AddComponent<BossCollider>().explosionPlayer = explosion;

        var manager = Make("Spawn manager", Vector2.zero, "Spawnmanager");
        var spawner = manager.AddComponent<SpawnManager>();
        spawner._AudioSource = manager.AddComponent<AudioSource>();
        // The clips keep the default length of 0, so in this stub isPlaying is already false right
        // after Play.
        spawner._AudioClip1 = new AudioClip { name = "Waves" };
        spawner._AudioClip2 = new AudioClip { name = "Boss" };
        spawner.spawnPoint = Make("Spawn point", new Vector2(0, 6)).transform;
        spawner.waitToWave = 2;
        spawner.spawnInterval = 1;
        spawner.enemyRoster = new[]
        {
            Enemy("Jellyfish", 3, 2, false), Enemy("Octopus", 2, 1, true),
            Enemy("Fast jellyfish", 4, 1, false), Enemy("Big octopus", 1.5f, 2, true),
        };
        spawner.bossRoster = new[] { boss };
        return (score, spawner);
    }
}
