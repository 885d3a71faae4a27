/*
 * Checks what happens when enemies are hit by player bullets or touch the player: points scored,
 * enemies removed, lives and health icons lost, and explosions spawned. Each test builds its
 * objects with the SceneTest helpers and the local Enemy helper, advances frames with Run, then
 * asserts on the player's score and lives, the spawner's remainingAlive count and which named
 * objects are left. The spawner is built once per test with a wait of 1000 seconds, so no wave
 * starts during these short runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HitTests : SceneTest
{
    readonly SpawnManager spawner;
    readonly GameObject explosion;

    public HitTests()
    {
        spawner = Spawner(waitToWave: 1000);
        explosion = Prefab("Explosion");
    }

    /// <summary>
    /// Creates an object named after T at (x, y) with a Collider2D and a T component. For
    /// BossCollider it also adds a "WP"-tagged object at the same spot and a BossFSM with idleTime
    /// 100.
    /// </summary>
    GameObject Enemy<T>(float x, float y) where T : MonoBehaviour, new()
    {
        var enemy = Make(typeof(T).Name, x, y);
        enemy.AddComponent<Collider2D>();
        if (typeof(T) == typeof(BossCollider))
        {
            Make("WP", x, y, "WP");
            enemy.AddComponent<BossFSM>().idleTime = 100;
        }
        var script = enemy.AddComponent<T>();
        // GetField finds only a public field of that name; types without one get null, and the ?.
        // skips the assignment.
        typeof(T).GetField("explosionPlayer")?.SetValue(script, explosion);
        return enemy;
    }

    [Fact]
    public void PlayerBullets_ScoreEachEnemy_AndRemoveIt_TheBossAfter20Hits()
    {
        var score = Player(0, -10);
        // Only the jellyfish and the boss count down, so 2 drops to 1 after the first frame and to
        // 0 once the boss is gone.
        spawner.remainingAlive = 2;
        var jellyfish = Enemy<JellyfishCollider>(-6, 0);
        var little = Enemy<LittleOctopusCollider>(-2, 0);
        var shot = Enemy<ProjectileCollider>(2, 0);
        var boss = Enemy<BossCollider>(6, 0);
        foreach (var enemy in new[] { jellyfish, little, shot, boss }) Bullet(enemy);

        Run(1 / 60f);
        // 10 for the jellyfish, 30 for the little octopus, 1 for the projectile and 10 for the
        // boss's first hit, which totals 51.
        Assert.Equal(10 + 30 + 1 + 10, score.score);
        Assert.Equal(1, spawner.remainingAlive);
        Assert.Empty(Named("JellyfishCollider").Concat(Named("LittleOctopusCollider")).Concat(Named("ProjectileCollider")));
        // ProjectileCollider leaves the bullet that hit it.
        Assert.Single(Named("Bullet"));

        // Hits 2 to 20 are 19 more bullets at 10 points each, so the score ends at 51 + 190 = 241.
        for (int hit = 2; hit <= 20; hit++)
        {
            Assert.Single(Named("BossCollider"));
            Bullet(boss);
            Run(1 / 60f);
        }
        Assert.Empty(Named("BossCollider"));
        Assert.Equal(51 + 19 * 10, score.score);
        Assert.Equal(0, spawner.remainingAlive);
    }

    [Fact]
    public void EnemiesTouchingThePlayer_AreRemoved_AndAllButTheLittleOctopusExplode()
    {
        var player = Player(0, 0);
        player.gameObject.AddComponent<Collider2D>();
        // With the spawner at (0, 10), explosions are expected at (0, 11, 0), one unit above it.
        explosion.transform.position = new Vector2(0, 1);
        spawner.remainingAlive = 2;
        Enemy<JellyfishCollider>(0, 0);
        Enemy<LittleOctopusCollider>(0, 0);
        Enemy<ProjectileCollider>(0, 0);
        Enemy<BossCollider>(0, 0);

        Run(1 / 60f);
        // Only the player's own collider is left.
        Assert.Equal(new[] { player.gameObject }, Object.FindObjectsOfType<Collider2D>().Select(c => c.gameObject));
        // Four hits take the three lives, and no more.
        Assert.Equal(0, player.lives);
        Assert.All(player.uiManager.healthIcons, icon => Assert.Null(icon.gameObject.GetComponent<UnityEngine.UI.Image>()));
        // The jellyfish and the boss count themselves down.
        Assert.Equal(0, spawner.remainingAlive);
        var explosions = Named("Explosion(Clone)");
        // Three explosions: the little octopus makes none.
        Assert.Equal(3, explosions.Length);
        Assert.All(explosions, e => Assert.Equal(spawner.transform, e.transform.parent));
        Assert.All(explosions, e => Assert.Equal(new Vector3(0, 11, 0), e.transform.position));
    }

    [Fact]
    public void Lives_AJellyfishTouchingThePlayer_TakesOneLifeAndItsIcon()
    {
        var player = Player(0, 0);
        player.gameObject.AddComponent<Collider2D>();
        var jellyfish = Enemy<JellyfishCollider>(3, 0);
        var fsm = jellyfish.AddComponent<JellyfishFSM>();
        fsm.movementSpeed = 6;
        fsm.targetTransform = new[] { player.transform };

        // The two touch once the jellyfish has flown 2 of its 3 units.
        Run(0.3f);
        // After 18 frames at speed 6, the jellyfish has flown 1.8 units and has not yet reached
        // the player.
        Assert.Equal(3, player.lives);
        Run(0.1f);
        // By frame 24 it has flown 2.4 units, past the 2 needed to touch.
        Assert.Equal(2, player.lives);
        var icons = player.uiManager.healthIcons;
        // The last icon loses its Image first, and the others keep theirs.
        Assert.Null(icons[2].gameObject.GetComponent<UnityEngine.UI.Image>());
        Assert.NotNull(icons[1].gameObject.GetComponent<UnityEngine.UI.Image>());
    }
}
