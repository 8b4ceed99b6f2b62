/*
 * Checks level 1's power-ups through a stepped test host: when they spawn and vanish, what each
 * one does, and the limits on repeated pick-ups. Tests advance time with Wait or Host.Step and
 * read static fields of the player, enemy and laser scripts along with scene objects.
 */
using UnityEngine;
using Xunit;

/// <summary>Power-ups appear, vanish and are picked up, in level 1.</summary>
public class PowerUpTests : Levels
{
    static List<GameObject> PickUps() => Host.Scene.FindAll(g => g.GetComponent<TimeLimitPowerUp_beh>() != null);

    [Fact]
    public void PowerUpAppearsWithin15To30SecondsAndVanishesAfter7()
    {
        Load(1, "SpawnController", "Player");
        Wait(14.9f);
        // None may exist at 14.9 s; the loop then steps frame by frame until one appears.
        Assert.Empty(PickUps());
        for (int frames = 0; PickUps().Count == 0; frames++)
        {
            Assert.True(frames < 760, "no power-up within 30 s");
            Host.Step();
        }
        var pickUp = Assert.Single(PickUps());
        Assert.Contains(pickUp.name, new[] { "Invincibility(Clone)", "FastGunSpeed(Clone)", "SlowEnemies(Clone)", "Multibullets(Clone)" });
        Assert.InRange(pickUp.transform.position.x, -19, 19);
        Assert.InRange(pickUp.transform.position.z, -19, 19);
        // Ten seconds pass with time frozen; since the pick-up survives 6.9 s of running time but
        // is gone by 7.1 s, its 7 s lifetime counts only scaled time.
        Time.timeScale = 0;
        Wait(10);
        Time.timeScale = 1;
        Wait(6.9f);
        Assert.Contains(pickUp, Host.Scene);
        Wait(0.2f);
        Assert.DoesNotContain(pickUp, Host.Scene);
    }

    [Fact]
    public void WhileMultibulletsAreOnOnlyTheOtherThreeAppear()
    {
        Player_beh.multib = true;
        Load(1, "SpawnController", "Player");
        var seen = new HashSet<string>();
        // 30 power-ups: one of the three is left out by chance once in (2/3)^30.
        for (int frames = 0; frames < 30 * 30 / Host.frame; frames++)
        {
            Host.Step();
            seen.UnionWith(PickUps().Select(g => g.name));
        }
        Assert.Equal(new[] { "FastGunSpeed(Clone)", "Invincibility(Clone)", "SlowEnemies(Clone)" }, seen.Order());
    }

    /// <summary>The game level kept still; hands back the four pick-ups and the enemy types.</summary>
    static (GameObject[] pickUps, GameObject[] enemies) Still()
    {
        // Index 0 gives invincibility, 1 fire rate, 2 slowed enemies and 3 multibullets, as the
        // tests below use them.
        var (spawner, powerUps) = Game();
        return (new[] { powerUps.spawnPU1, powerUps.spawnPU2, powerUps.spawnPU3, powerUps.spawnPU4 }, spawner.setEnemyTypeList);
    }

    static Player_beh Player => GameObject.Find("Player").GetComponent<Player_beh>();

    [Fact]
    public void EachPickUpGivesItsPower()
    {
        var (pickUps, enemies) = Still();
        Touch(pickUps[1]);
        Assert.True(Shows("FIRE RATE INCREASED!"));
        // One pick-up takes the fire interval from its base of 0.3 to 0.23.
        Assert.Equal(0.23f, Player.bulletFrequency, 0.001f);
        Wait(1);
        Touch(pickUps[2]);
        Assert.True(Shows("ENEMIES SLOWED!"));
        Assert.Equal((7f, 7f), (Enemy_beh.enemySpeed, Enemy2_beh.enemySpeed));
        Wait(1);
        Touch(pickUps[3]);
        Assert.True(Shows("MULTIBULLETS!"));
        Input.mousePosition = new Vector3(900, 384, 0);
        Input.SetMouseButton(0, true);
        while (!Host.Scene.Exists(g => g.name == "Lazer(Clone)")) Host.Step();
        // With multibullets on, a single shot makes three lasers at once.
        Assert.Equal(3, Host.Scene.Count(g => g.name == "Lazer(Clone)"));
        Input.SetMouseButton(0, false);
        Wait(1);
        Touch(pickUps[0]);
        Assert.True(Shows("INVINCIBLE!"));
        Assert.Same(Player.invincibleTexture, Player.renderer.material.mainTexture);
        Assert.Equal(4, Host.Scene.Count(g => g.name == "Explosion(Clone)"));
        Touch(enemies[0]);
        Touch(enemies[1]);
        // While invincible, touching two enemies costs no life and still adds one point each.
        Assert.Equal((5, 2), (Player_beh.lives, Lazer_beh.score));
        Wait(8);
        Assert.Same(Player.norTexture, Player.renderer.material.mainTexture);
        // Dying ends every power.
        Touch(enemies[0]);
        Assert.Equal(4, Player_beh.lives);
        Assert.False(Player_beh.multib);
        // Losing one life, from 5 to 4, puts every power back to its base: a 0.3 interval and
        // speed 10 for both enemy types.
        Assert.Equal((0.3f, 10f, 10f), (Player.bulletFrequency, Enemy_beh.enemySpeed, Enemy2_beh.enemySpeed));
    }

    [Fact]
    public void FireIntervalStopsAt005AndEnemySpeedAt4()
    {
        var (pickUps, _) = Still();
        for (int i = 0; i < 5; i++) Touch(pickUps[1]);
        // Five fire-rate pick-ups drive the interval down past 0.23 until it stops at exactly
        // 0.05.
        Assert.Equal(0.05f, Player.bulletFrequency);
        for (int i = 0; i < 3; i++) Touch(pickUps[2]);
        // Three slow pick-ups leave both enemy speeds at the floor of 4.
        Assert.Equal((4f, 4f), (Enemy_beh.enemySpeed, Enemy2_beh.enemySpeed));
    }
}
