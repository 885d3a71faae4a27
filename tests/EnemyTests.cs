/*
 * xUnit tests that build small scenes by hand with SceneTest's helpers Make, Prefab, Run and
 * Named, and drive the enemy state machines through the stub engine's frames. Each test places
 * objects, sets the script fields directly, runs some game time and then asserts positions, states
 * or how many clones exist. The boss test steps frame by frame itself, so it can see each shot
 * appear and expire.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    [Fact]
    public void Jellyfish_FliesToItsPoint_StandsBy_ThenHomesInOnThePlayer()
    {
        var player = Make("Player", 0, -4, "Player");
        var point = Make("Point", 2, 2);
        var jellyfish = Make("Jellyfish", 2, 5);
        var animator = jellyfish.AddComponent<Animator>();
        var fsm = jellyfish.AddComponent<JellyfishFSM>();
        fsm.movementSpeed = 6;
        fsm.delay = 1;
        fsm.targetTransform = new[] { point.transform };

        // The 3-unit flight from (2, 5) to the point takes 0.5 s at speed 6, so by 0.6 s the
        // jellyfish has arrived; at 1.4 s it still stands by, and by 1.9 s its delay of 1 is over
        // and it attacks.
        Run(0.6f);
        Assert.Equal(point.transform.position, jellyfish.transform.position);
        Assert.Equal(JellyfishFSM.FSMState.StandBy, fsm.curState);
        Run(0.8f);
        Assert.Equal(JellyfishFSM.FSMState.StandBy, fsm.curState);
        Run(0.5f);
        Assert.Equal(JellyfishFSM.FSMState.Attack, fsm.curState);
        Assert.Equal(1, animator.GetFloat("Jellyfish_Anim"));
        // Being more than a unit closer to the Player than the point is shows that it has moved
        // towards the Player since it began to attack.
        Assert.True(Vector2.Distance(jellyfish.transform.position, player.transform.position) < Vector2.Distance(point.transform.position, player.transform.position) - 1);
    }

    [Fact]
    public void LittleOctopus_HomesInOnThePlayerFromItsFirstFrame()
    {
        Make("Player", 0, 0, "Player");
        var octopus = Make("Little octopus", 3, 0);
        var fsm = octopus.AddComponent<LittleOctopusFSM>();
        fsm.movementSpeed = 2;
        // No points at all are given, since the little octopus heads straight for the Player.
        fsm.targetTransform = new Transform[0];

        Run(0.5f);
        // Speed 2 for 0.5 s is one unit along the line to the Player at the origin, which takes it
        // from (3, 0) to (2, 0).
        Assert.Equal(new Vector3(2, 0, 0), octopus.transform.position);
    }

    [Fact]
    public void Octopus_FliesToItsPoint_ThenSpawnsAJellyfishAtEachSpawnPointEveryFireRateSeconds()
    {
        Make("Player", 0, -4, "Player");
        var point = Make("Point", 0, 2);
        var octopus = Make("Octopus", 0, 5);
        var spawnPoints = new[] { -1, 0, 1 }.Select(x => Make("Spawn point", x, 4).transform).ToArray();
        // The points are made at y 4 and then parented, so they keep that world position and
        // follow the octopus down 3 units, ending at y 1.
        foreach (var spawnPoint in spawnPoints) spawnPoint.SetParent(octopus.transform);
        var fsm = octopus.AddComponent<OctopusFSM>();
        fsm.movementSpeed = 6;
        fsm.delay = 0.5f;
        fsm.fireRate = 1;
        fsm.targetTransform = new[] { point.transform };
        fsm.jellyfishSpawn = Prefab("Spawned");
        fsm.jfSpawnPoint = spawnPoints;

        Run(0.9f);
        Assert.Empty(Named("Spawned(Clone)"));
        // The flight takes 0.5 s and the delay is 0.5 s, so the first batch falls between 0.9 s
        // and 1.2 s, with one clone at each of the x positions -1, 0 and 1.
        Run(0.3f);
        Assert.Equal(new[] { -1f, 0, 1 }, Named("Spawned(Clone)").Select(s => s.transform.position.x).OrderBy(x => x));
        Run(1);
        var spawned = Named("Spawned(Clone)");
        // One more second at a fireRate of 1 adds exactly one more batch of three, making six.
        Assert.Equal(6, spawned.Length);
        Assert.All(spawned, s => Assert.Equal(1, s.transform.position.y, 0.001));
    }

    [Fact]
    public void Boss_SweepsToTheLeftWaypointThenTheRight_FiringShotsThatFlyAtThePlayer()
    {
        var player = Make("Player", 0, -4, "Player");
        Make("WP", 0, 3, "WP");
        var left = Make("WP_Left", -5, 3, "WP_Left");
        var right = Make("WP_Right", 5, 3, "WP_Right");
        var boss = Make("Boss", 0, 6);
        var fsm = boss.AddComponent<BossFSM>();
        fsm.moveSpeed = 5;
        fsm.idleTime = 0.5f;
        fsm.fireRate = 0.5f;
        fsm.projectile = Prefab("Shot");
        fsm.projectile.AddComponent<ProjectileScript>();
        fsm.projectile.AddComponent<Lifetime>().lifeDuration = 1;

        float reachedLeft = 0, reachedRight = 0;
        var shots = new System.Collections.Generic.Dictionary<ProjectileScript, float>();
        for (int frame = 0; frame < 5 * 60; frame++)
        {
            Engine.Step(1 / 60f);
            // It reaches WP after half a second, then idles there.
            if (frame == 47) Assert.True(Vector2.Distance(boss.transform.position, new Vector2(0, 3)) < 0.5f);
            // The left waypoint counts only once it is within 0.5, and the right one only after
            // the left, which checks the order of the sweep.
            if (reachedLeft == 0 && Vector2.Distance(boss.transform.position, left.transform.position) < 0.5f) reachedLeft = Time.time;
            if (reachedLeft > 0 && reachedRight == 0 && Vector2.Distance(boss.transform.position, right.transform.position) < 0.5f) reachedRight = Time.time;
            var live = Object.FindObjectsOfType<ProjectileScript>();
            foreach (var shot in live)
            {
                // Each shot is checked once, on the first frame it is seen, to be a child of the
                // boss.
                if (shots.TryAdd(shot, Time.time)) Assert.Equal(boss.transform, shot.transform.parent);
            }
            // Every shot lives lifeDuration seconds from its first frame, and no longer.
            foreach (var (shot, spawned) in shots)
            {
                // Age counts from one frame after the shot is first seen; between 0.99 and 1.01 s
                // neither check applies, which leaves room for rounding in Time.time.
                float age = Time.time - spawned - 1 / 60f;
                if (age < 0.99f) Assert.Contains(shot, live);
                if (age > 1.01f) Assert.DoesNotContain(shot, live);
            }
        }
        Assert.True(reachedLeft > 0 && reachedRight > reachedLeft);
        // One shot every fireRate seconds from the end of the idle time.
        Assert.InRange(shots.Count, 8, 9);

        var last = shots.Keys.Last();
        var offset = last.transform.position - boss.transform.position;
        Engine.Step(1 / 60f);
        var step = last.transform.position - boss.transform.position - offset;
        // Since the shot is a child of the boss, its offset from the boss isolates the shot's own
        // motion: 8/60 per frame, which is 8 units a second.
        Assert.InRange(step.magnitude, 8 / 60f - 1e-4f, 8 / 60f + 1e-4f);
        Assert.True(step.y < 0 && Vector2.Distance(last.transform.position, player.transform.position) < Vector2.Distance(boss.transform.position + offset, player.transform.position));
    }

    [Fact]
    public void SecondBoss_LerpsToItsSlidingWaypoint_AndFiresEvery300Frames()
    {
        var boss = Make("Boss", 0, 5);
        var waypoint = Make("Waypoint", 0, 2);
        var slider = waypoint.AddComponent<WaypointMovement>();
        slider.boss = boss;
        slider.leftWall = Make("Left wall", -4, 2).transform;
        slider.rightWall = Make("Right wall", 4, 2).transform;
        var machine = boss.AddComponent<BossStateMachine>();
        machine.waypoint = waypoint;
        machine.bullet = Prefab("Bullet");
        machine.moveTime = 1;

        // After 299 frames no bullet exists yet; the 300th frame fires the first one, from the
        // boss's position.
        Run(299 / 60f);
        Assert.Empty(Named("Bullet(Clone)"));
        // The waypoint sets off once the boss has come within 0.4 of it, and the boss follows.
        Assert.True(Vector2.Distance(waypoint.transform.position, new Vector2(0, 2)) > 1);
        Assert.True(Vector2.Distance(boss.transform.position, waypoint.transform.position) < 1);
        Run(1 / 60f);
        Assert.Equal(boss.transform.position, Assert.Single(Named("Bullet(Clone)")).transform.position);
    }

    [Fact]
    public void SecondBoss_BulletHomesInFasterAsItAges_AndBulletScriptSnapsToBelowTheOrigin()
    {
        Make("Player", 0, 0, "Player");
        var bullet = Make("Homing bullet", 0, 5);
        bullet.AddComponent<BulletMovement>();
        var snapped = Make("Bullet", 3, 3);
        snapped.AddComponent<BulletScript>();

        Run(0.5f);
        // Speed is age / 0.25 s, so half a second covers about 2 * 0.5 * 0.5 units.
        Assert.InRange(5 - bullet.transform.position.y, 0.45f, 0.5f);
        // x stays 0 because the Player is straight below the bullet.
        Assert.Equal(0, bullet.transform.position.x);
        Assert.Equal(new Vector3(0, -1, 0), snapped.transform.position);
    }
}
