/*
 * Exercises level 1 a frame at a time. Each test loads the game through Levels.Game, which leaves
 * out the spawn controller and the power-ups, so nothing spawns unless the test places it with
 * Make. Tests set Input directly and step Host. They then check positions, the contents of
 * Host.Scene, the static lives and score, and the GUI controls the last frame drew.
 */
using UnityEngine;
using Xunit;

/// <summary>Moving, shooting, enemies, scoring, lives and the HUD, in level 1.</summary>
public class PlayTests : Levels
{
    static GameObject Player => GameObject.Find("Player");

    [Fact]
    public void PlayerMovesAndWrapsAtAWall()
    {
        Game();
        // At playerSpeed 10, the 50 frames of 0.02 s carry the player about 10 units along x. The
        // next second would take it past the wall at x 20, and the player is then expected on the
        // far side, between -19 and -17.
        Input.SetAxis("Horizontal", 1);
        Wait(1);
        Assert.InRange(Player.transform.position.x, 9, 10.5f);
        Wait(1);
        Assert.InRange(Player.transform.position.x, -19, -17);
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", -1);
        Wait(2);
        Assert.InRange(Player.transform.position.z, 17, 19);
    }

    [Fact]
    public void MouseButtonFiresLasersTowardThePointerUntilTheWall()
    {
        Game();
        // Pixel y 384 is the middle row of the 768-pixel screen and x 900 lies right of the centre
        // column 512, so the pointer is straight along +x. Each laser should then move at the
        // bulletSpeed of 30 along x.
        Input.mousePosition = new Vector3(900, 384, 0);
        Input.SetMouseButton(0, true);
        Wait(0.7f);
        var lasers = Host.Scene.FindAll(g => g.name == "Lazer(Clone)");
        Assert.Equal(2, lasers.Count);
        Assert.All(lasers, l => Assert.Equal(30, l.rigidbody.velocity.x, 0.01f));
        Input.SetMouseButton(0, false);
        Wait(1);
        Assert.DoesNotContain(Host.Scene, g => g.name == "Lazer(Clone)");
    }

    [Fact]
    public void EnemiesChaseWrapAndEnemy3Jumps()
    {
        var prefabs = Game().spawner.setEnemyTypeList;
        // At x 19.2 the enemy's unit box reaches into the wall's box, which spans 19.5 to 20.5, so
        // a single step should carry the enemy round to about x -19.
        var wrapping = Make(prefabs[0], new Vector3(19.2f, 0, 10));
        Host.Step();
        Assert.Equal(-19, wrapping.transform.position.x, 0.5f);
        var enemies = prefabs.Select((prefab, i) => Make(prefab, new Vector3(10, 0, 4 * i - 4))).ToList();
        var before = enemies.Select(e => Distance(e, Player)).ToList();
        Wait(1);
        for (int i = 0; i < enemies.Count; i++) Assert.True(Distance(enemies[i], Player) < before[i] - 3, prefabs[i].name);
        Assert.Equal(5, Player_beh.lives);
        foreach (var chaser in new[] { wrapping, enemies[0], enemies[1] }) Object.Destroy(chaser);
        // Only the Enemy3 copy is left after the other chasers are destroyed, and 9.1 s later it
        // is expected below y -9.
        Wait(9.1f);
        Assert.True(enemies[2].transform.position.y < -9);
        // It jumps once, and 2 s after the jump it can touch the player again.
        for (int i = 0; i < 10; i++)
        {
            var at = enemies[2].transform.position;
            Host.Step();
            Assert.True((enemies[2].transform.position - at).magnitude < 1);
        }
        Wait(2);
        enemies[2].transform.position = Player.transform.position;
        Host.Step();
        Assert.Equal(4, Player_beh.lives);
    }

    static float Distance(GameObject a, GameObject b) => (a.transform.position - b.transform.position).magnitude;

    [Fact]
    public void ShotEnemiesScoreAndExplode()
    {
        var prefabs = Game().spawner.setEnemyTypeList;
        var lazer = Player.GetComponent<Player_beh>().laserObj;
        var enemies = prefabs.Select((prefab, i) => Make(prefab, new Vector3(10, 0, 6 * i - 6))).ToList();
        void Shoot(GameObject enemy)
        {
            Make(lazer, enemy.transform.position);
            Host.Step();
        }

        Shoot(enemies[0]);
        Assert.Equal(1, Lazer_beh.score);
        Shoot(enemies[1]);
        Assert.Equal(Color.red, enemies[1].renderer.material.color);
        Assert.Contains(enemies[1], Host.Scene);
        Shoot(enemies[1]);
        // The second hit on the Enemy2 copy adds 5 and the Enemy3 kill adds 10, giving 1 + 5 + 10
        // = 16.
        Assert.Equal(6, Lazer_beh.score);
        Shoot(enemies[2]);
        Assert.Equal(16, Lazer_beh.score);
        Assert.DoesNotContain(Host.Scene, enemies.Contains);
        Assert.Equal(3, Host.Scene.Count(g => g.name == "Explosion(Clone)"));
    }

    [Fact]
    public void EnemyTouchCostsALifeAndTheLastEndsTheGame()
    {
        var enemy = Game().spawner.setEnemyTypeList[0];

        Touch(enemy);
        Assert.Equal(4, Player_beh.lives);
        Assert.False(Player.renderer.enabled);
        Wait(2.7f);
        Assert.True(Player.renderer.enabled);
        Assert.Equal(0, Player.transform.position.y);
        Assert.InRange(Player.transform.position.x, -10, 10);
        Touch(enemy);
        // A second touch this soon after the first costs no life.
        Assert.Equal(4, Player_beh.lives);
        Wait(1.5f);
        Player_beh.lives = 1;
        Touch(enemy);
        Host.Step();
        Assert.True(Player_beh.gameOver);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shows("Game Over!"));
        // With timeScale 0, Host.Step moves no bodies and fires no invokes, but OnGUI still runs
        // each frame, so the Retry button is drawn and can be clicked.
        Click("Retry");
        Assert.Equal((1, 5, 0, 1f), (Application.loadedLevel, Player_beh.lives, Lazer_beh.score, Time.timeScale));
    }

    [Fact]
    public void HudShowsScoreLivesAndTheBannerOfEachFlag()
    {
        Game();
        Lazer_beh.score = 7;
        Player_beh.lives = 3;
        // The wave banner names the level set here.
        ScoresLives_beh.level = 2;
        Host.Step();
        Assert.True(Shows("Score: 7") && Shows("Lives: 3"));
        foreach (var (set, banner) in new (Action<bool>, string)[]
        {
            (on => ScoresLives_beh.Invincible = on, "INVINCIBLE!"), (on => ScoresLives_beh.GunSpeed = on, "FIRE RATE INCREASED!"),
            (on => ScoresLives_beh.EnemySlow = on, "ENEMIES SLOWED!"), (on => ScoresLives_beh.Multibullets = on, "MULTIBULLETS!"),
            (on => ScoresLives_beh.showLevel = on, "Wave 2"),
        })
        {
            set(true);
            // One frame lets OnGUI draw the banner. The flag is cleared before the next pair, so
            // each banner is checked with only its own flag set.
            Host.Step();
            Assert.True(Shows(banner), banner);
            set(false);
        }
    }
}
