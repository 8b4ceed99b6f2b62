// The three levels as the Unity project's scene files would hold them (scene files are not written here):
// level 0 the menu, level 1 the game, level 2 the instructions. Art and sound are blank placeholders.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Host.Step calls this after emptying the scene of objects not kept by DontDestroyOnLoad. Only
    /// 0 and 2 are matched by number; every other level, 1 included, builds the game.
    /// </summary>
    public static void Build(int level)
    {
        if (level == 0)
        {
            new GameObject("Menu").AddComponent<Menu_beh>();
            // The clip carries only a name, which Show in the program prints once the source
            // reports that it is playing.
            new GameObject("Music").AddComponent<Music_beh>().SoundClip = new AudioClip { name = "Music" };
        }
        else if (level == 2)
            new GameObject("Instructions").AddComponent<Instructions_beh>();
        else
            Game();
    }

    static void Game()
    {
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        // At a pointer depth of 40 from this eye, ScreenToWorldPoint lands on y = 0 at 2 × 40 ×
        // tan 30° / 768, about 0.06 units a pixel. The 768-pixel height then spans about 46 units,
        // enough to cover the walls at ±20.
        camera.transform.position = new Vector3(0, 40, 0);
        // Prefabs are taken out of Host.Scene, so they get no Awake, Start or Update and join no
        // collision. Only the copies that the scripts make with Instantiate act.
        var explosion = Host.Prefab("Explosion");
        var lazer = Body(Host.Prefab("Lazer"));
        lazer.collider.size = new Vector3(0.5f, 0.5f, 0.5f);
        lazer.AddComponent<Lazer_beh>();

        var player = Body(new GameObject("Player")).AddComponent<Player_beh>();
        player.playerSpeed = 10;
        player.bulletFrequency = 0.3f;
        player.bulletSpeed = 30;
        player.theCamera = camera;
        player.laserObj = lazer;
        player.explosionEffect = player.pickUpExp = player.dieExp = explosion;
        player.norTexture = new Texture2D { name = "Player" };
        player.invincibleTexture = new Texture2D { name = "Invincible" };
        player.renderer.material.mainTexture = player.norTexture;

        // Each wall is 41 units long and 1 thick, centred on ±20, so together they enclose the
        // square from -20.5 to 20.5. Walls have no Rigidbody, so they meet only bodies:
        // Physics.Simulate skips any pair in which neither side has one.
        Wall(20, 0, 1, 41);
        Wall(-20, 0, 1, 41);
        Wall(0, 20, 41, 1);
        Wall(0, -20, 41, 1);

        var enemy = Body(Host.Prefab("Enemy"));
        enemy.AddComponent<Enemy_beh>().explosionEffect = explosion;
        var enemy2 = Body(Host.Prefab("Enemy2"));
        enemy2.AddComponent<Enemy2_beh>().explosionEffect = explosion;
        var enemy3 = Body(Host.Prefab("Enemy3"));
        enemy3.AddComponent<Enemy3_beh>().explosionEffect = explosion;
        var spawnPoint = Host.Prefab("SpawnPoint");
        // Instantiate copies the tag, so every spawn point made from this prefab can be found with
        // FindGameObjectsWithTag.
        spawnPoint.tag = "SpawnPoint";
        var spawner = spawnPoint.AddComponent<SpawnPoint_beh>();
        spawner.spawnInterval = 3;
        spawner.changeRate = 0.05f;

        var controller = new GameObject("SpawnController").AddComponent<SpawnContoller_beh>();
        controller.setEnemyTypeList = new[] { enemy, enemy2, enemy3 };
        controller.setScoreLevels = new[] { 0, 20, 50 };
        controller.setNumSpawnPoints = new[] { 2, 3, 4 };
        controller.setSpawnPointRelocSpeed = new[] { 5f, 4f, 3f };
        controller.setSpawnSpeed = new[] { 3f, 2f, 1f };
        controller.setEnemySpeed = new[] { 10f, 10f, 10f };
        controller.spawnerPrefab = spawnPoint;

        var powerUps = new GameObject("PowerUps").AddComponent<PowerUp_beh>();
        powerUps.spawnPU1 = PickUp("Invincibility");
        powerUps.spawnPU2 = PickUp("FastGunSpeed");
        powerUps.spawnPU3 = PickUp("SlowEnemies");
        powerUps.spawnPU4 = PickUp("Multibullets");

        var hud = new GameObject("HUD");
        hud.AddComponent<ScoresLives_beh>();
        hud.AddComponent<Pause_beh>();
    }

    /// <summary>
    /// Returns the object it was given, so calls can chain. The collider keeps the default 1×1×1
    /// size unless it is set afterwards, as the laser's is.
    /// </summary>
    static GameObject Body(GameObject body)
    {
        body.AddComponent<Rigidbody>();
        body.AddComponent<Collider>();
        body.AddComponent<Renderer>();
        return body;
    }

    static void Wall(float x, float z, float width, float depth)
    {
        var wall = new GameObject("Wall");
        wall.transform.position = new Vector3(x, 0, z);
        wall.AddComponent<Collider>().size = new Vector3(width, 1, depth);
    }

    /// <summary>
    /// Pick-ups get no Rigidbody, so they register contacts only with objects that have one.
    /// </summary>
    static GameObject PickUp(string name)
    {
        var pickUp = Host.Prefab(name);
        pickUp.AddComponent<TimeLimitPowerUp_beh>();
        pickUp.AddComponent<Collider>();
        pickUp.AddComponent<Renderer>();
        return pickUp;
    }
}
