/*
 * Runs level 1 without its power-ups and checks how the score brings each wave and how spawn
 * points act. AssertWave reads the static banner flag and wave number, finds the spawn points by
 * tag, and checks that each one holds that wave's enemy type and that together they stand on
 * enough distinct edges at ±18. Load resets the shared static world before each test, and the
 * tests never run in parallel.
 */
using UnityEngine;
using Xunit;

/// <summary>Waves and spawn points, in level 1.</summary>
public class WaveTests : Levels
{
    static GameObject[] EnemyTypes => GameObject.Find("SpawnController").GetComponent<SpawnContoller_beh>().setEnemyTypeList;

    static List<SpawnPoint_beh> SpawnPoints() =>
        GameObject.FindGameObjectsWithTag("SpawnPoint").Select(g => g.GetComponent<SpawnPoint_beh>()).ToList();

    static void AssertWave(int wave, int points)
    {
        Assert.True(ScoresLives_beh.showLevel);
        Assert.Equal(wave, ScoresLives_beh.level);
        var spawnPoints = SpawnPoints();
        Assert.Equal(points, spawnPoints.Count);
        // Waves count from 1, so wave 2 expects setEnemyTypeList[1].
        Assert.All(spawnPoints, p => Assert.Same(EnemyTypes[wave - 1], p.spawnObj));
        // Dealt to the edges in turn, each then sliding along its own: a corner counts for both of its edges.
        var edges = spawnPoints.SelectMany(p => new[] { ("x", p.transform.position.x), ("z", p.transform.position.z) })
            .Where(e => Math.Abs(e.Item2) == 18).Distinct();
        // Each distinct (axis, ±18) pair counts once: a point at x -18, z -18 adds both ("x", -18)
        // and ("z", -18).
        Assert.True(edges.Count() >= points);
    }

    [Fact]
    public void ScorePassingALevelBringsTheNextWave()
    {
        Load(1, "PowerUps");
        AssertWave(1, 2);
        Wait(1);
        Assert.True(Shows("Wave 1"));
        Wait(1.1f);
        Assert.False(Shows("Wave 1"));
        // The banner's coroutines, one started each frame it showed, end within 2 s more.
        Wait(2);
        Lazer_beh.score = 21;
        // Two frames of 0.02 s, so the new score can be read and the spawn points remade.
        Wait(0.04f);
        AssertWave(2, 3);
        Lazer_beh.score = 51;
        Wait(0.04f);
        AssertWave(3, 4);
    }

    [Fact]
    public void ScoreEqualToALevelStaysBelowIt()
    {
        Load(1, "PowerUps");
        // A score of 20 still counts as wave 1, while 21 in the test above brings wave 2.
        Lazer_beh.score = 20;
        Wait(0.1f);
        Assert.Equal(1, ScoresLives_beh.level);
        Assert.Equal(2, SpawnPoints().Count);
    }

    [Fact]
    public void SpawnPointsSpawnFasterOverTimeAndSlideAlongTheirEdge()
    {
        Load(1, "PowerUps");
        // Without the player the enemies stand where they were made.
        Host.Scene.Remove(GameObject.Find("Player"));
        var bottom = SpawnPoints().Find(p => p.transform.position.z == -18);
        int Enemies() => Host.Scene.Count(g => g.name == "Enemy(Clone)");
        // 25 frames, by which time each of the two points has spawned once.
        Wait(0.5f);
        Assert.Equal(2, Enemies());
        Wait(2.5f);
        Assert.Equal(4, Enemies());
        var xs = new HashSet<float>();
        for (int i = 0; i < 3; i++)
        {
            xs.Add(bottom.transform.position.x);
            Wait(5);
        }
        Assert.True(xs.Count > 1);
        Assert.Equal(-18, bottom.transform.position.z);
        Assert.Equal(2.9f, bottom.spawnInterval, 0.001f);
        // One SpawnRater call from 0.22 must land on exactly 0.2.
        bottom.spawnInterval = 0.22f;
        bottom.SpawnRater();
        Assert.Equal(0.2f, bottom.spawnInterval);
    }
}
