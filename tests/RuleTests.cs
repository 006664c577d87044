using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the game jobs rest on, each driven through the example as a player reaches them.
public class RuleTests
{
    GameSession s;

    static LevelHandler Handler => GameObject.Find("LevelHandler").GetComponent<LevelHandler>();
    static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");

    // Level N from the menu by GameTests.Route; prefs saved before it, as by earlier play.
    void Play(int level, int seed = 0, int cleared = -1, int score = 0, string kitAlertSeen = "True")
    {
        s = new GameSession(seed: seed);
        PlayerPrefs.SetInt("NoOfLevelsCleared", cleared < 0 ? level - 1 : cleared);
        PlayerPrefs.SetInt("MyTotalScore", score);
        PlayerPrefs.SetString("MediKitAlertDialog", kitAlertSeen);
        PlayerPrefs.SetString("CylinderAlertDialog", "True");
        foreach (string line in GameTests.Route(level)) s.Run(line);
        if (level == 1) s.Run("click LevelHandler GunPicker");
    }

    // The thumb on the nearest enemy or kit and the fire button, until done.
    void Shoot(Func<bool> done)
    {
        for (int i = 0; i < 80 && !done(); i++)
        {
            s.Run("aim");
            s.Run("click btnFire OnClick");
            s.Run("wait 0.3");
        }
    }

    // Dying 6 s in, the revive falls in the frame of a score save: its cost must hold all the same.
    [Fact]
    public void ReviveCostsTwentyFiveForGoodAndTheNextDeathFails()
    {
        Play(4, score: 26);
        s.Run("wait 6");
        var health = GameObject.Find("Player").GetComponent<PlayerHealth>();
        health.DecreasePlayerHealth(1f);
        s.Run("wait 5");
        Assert.True(Handler.RevivePanel.activeSelf);
        s.Run("click LevelHandler ReviveGameNow");
        Assert.Equal(1, PlayerPrefs.GetInt("MyTotalScore"));
        s.Run("wait 1.5");
        Assert.False(Handler.RevivePanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, Handler.GetComponent<ScoreScript>().myScore);
        Assert.Equal(1, PlayerPrefs.GetInt("MyTotalScore"));
        // Once health has refilled, the purse holds 1: health at 0 again fails the mission.
        s.Run("wait 3");
        health.DecreasePlayerHealth(2f);
        s.Run("wait 5");
        Assert.True(Handler.FailedPanel.activeSelf, "no failed panel after dying again");
    }

    [Theory]
    [InlineData(3, 4)] // clearing level 4 raises the count to 4
    [InlineData(7, 7)] // replaying level 4 keeps 7
    public void ClearingALevelRaisesButNeverLowersTheClearedCount(int before, int after)
    {
        Play(4, cleared: before);
        Shoot(() => Enemies.Length == 0);
        s.Run("wait 5");
        Assert.True(Handler.MissionCompletePanel.activeSelf);
        Assert.Equal(after, PlayerPrefs.GetInt("NoOfLevelsCleared"));
    }

    // 18 s of play: 5 s left alone, then every enemy killed each second. Each enemy is handed to seen
    // in the frame it is first found alive, with that frame's number; returns the most alive at once.
    int Watch(Action<GameObject, int> seen)
    {
        var known = new HashSet<GameObject>();
        int most = 0;
        for (int f = 0; f < 30 * 18; f++)
        {
            GameObject[] alive = Enemies;
            most = Math.Max(most, alive.Length);
            foreach (GameObject e in alive)
                if (known.Add(e)) seen(e, f);
            if (f >= 150 && f % 30 == 0)
                foreach (GameObject e in alive)
                {
                    var mecanim = e.GetComponent<Status>();
                    if (mecanim != null) mecanim.ApplyDamage(999, Vector3.zero, 0);
                    else e.GetComponent<status_withOutMecanim>().ApplyDamage(999, Vector3.zero, 0);
                }
            s.Run("wait 0.034");
        }
        return most;
    }

    [Theory]
    [InlineData(3, 2, 6)]  // Level3: 1 + 5, one more a second while fewer than 2 live
    [InlineData(10, 4, 13)] // lvl10: 3 + 10 while fewer than 4 live, each at the farthest spawn point
    [InlineData(8, 4, 8)]  // Level8: 2, 2 more at 3 s, then one refill of 4 once fewer than 2 live
    public void LevelScriptsKeepTheirSpawnCaps(int level, int mostAlive, int total)
    {
        Play(level);
        Vector3 eye = Camera.main.transform.position;
        Vector3 farthest = Handler.GetComponent<lvl10>().allPositions.Select(p => p.transform.position)
            .OrderBy(p => Vector3.Distance(p, eye)).Last();
        int count = 0;
        int most = Watch((e, f) =>
        {
            count++;
            if (level == 10 && f > 0)
                Assert.True(Vector3.Distance(e.transform.position, farthest) < 0.2f, e.name + " spawned at " + e.transform.position);
        });
        Assert.Equal(mostAlive, most);
        Assert.Equal(total, count);
    }

    // The random picks reach the last enemy kind (level 9's and 10's end in the mecanim zombie) and the
    // last spawn point; level 5's third late zombie brings a dog.
    [Theory]
    [InlineData(9, "mecanim zombie(Clone)", -1)]
    [InlineData(10, "mecanim zombie(Clone)", -1)]
    [InlineData(5, "zombie dog(Clone)", -1)]
    [InlineData(3, null, 4)]
    [InlineData(11, null, 4)]
    [InlineData(13, null, 4)]
    [InlineData(14, null, 6)]
    [InlineData(15, null, 5)]
    public void SpawnsReachTheLastEnemyKindAndSpawnPoint(int level, string kind, int spot)
    {
        Play(level);
        Vector3 last = spot < 0 ? Vector3.zero : GameObject.Find("L" + level + " spawn" + spot).transform.position;
        bool reached = false;
        Watch((e, f) => reached |= kind != null ? e.name == kind : Vector3.Distance(e.transform.position, last) < 0.2f);
        Assert.True(reached);
    }

    [Theory]
    [InlineData("zombie(Clone)", "Head", 10)] // GameTests.BodyShotsWearHpDownAHeadShotScoresTenAndAMedKitHeals takes the other two: mecanim head, legacy body
    [InlineData("mecanim zombie(Clone)", null, 0)]
    public void AShotTakesTheGunsDamageAndOnlyAHeadShotKillScores(string enemy, string part, int bonus)
    {
        Play(1);
        GameObject target = Enemies.First(e => e.name == enemy);
        target.transform.position = new Vector3(4, 0, 8);
        var mecanim = target.GetComponent<Status>();
        Func<int> hp = () => mecanim != null ? mecanim.hp : target.GetComponent<status_withOutMecanim>().hp;
        int before = hp(), score = Handler.GetComponent<ScoreScript>().myScore;
        int damage = Handler.myAllWeapons[0].GetComponent<AS_Bullet>().Damage;

        s.Run(part == null ? "aim" : "aim " + part);
        Assert.Equal(before - damage, hp());
        s.Run("wait 1");
        Assert.NotEqual("Enemy", target.tag);
        Assert.Equal(score + bonus, Handler.GetComponent<ScoreScript>().myScore);
        Assert.Equal(bonus > 0, Handler.HeadShotText.gameObject.activeSelf);
        if (bonus > 0) Assert.Equal("+10 Headshot", Handler.HeadShotText.text);
    }

    [Fact]
    public void ShotSlanderKillsEnemiesWithinFifteenUnitsAndShakesTheCamera()
    {
        Play(5);
        Vector3 slander = GameObject.Find("Slander(Clone)").transform.position;
        GameObject[] near = Enemies;
        Vector3[] offsets = { new Vector3(0, 0, 8), new Vector3(-14, 0, 0), new Vector3(-12, 0, 12) }; // 8, 14, 17 units
        for (int i = 0; i < 3; i++) near[i].transform.position = slander + offsets[i];

        var shake = GameObject.Find("FPSCamera").GetComponent<CameraShakee>();
        Vector3 rest = shake.transform.localPosition;
        Assert.Contains("aimed at Slander(Clone)", s.Run("aim"));
        Assert.Null(GameObject.Find("Slander(Clone)"));
        Assert.Equal(new[] { false, false, true }, near.Select(e => e.tag == "Enemy"));
        Assert.True(shake.enabled);
        s.Run("wait 0.5");
        Assert.NotEqual(rest, shake.transform.localPosition);
        s.Run("wait 0.6");
        Assert.False(shake.enabled);
        Assert.Equal(rest, shake.transform.localPosition); // back where it was, not drifted away
    }

    [Fact]
    public void MedikitAlertShowsOnlyForTheFirstDrop()
    {
        Play(6, seed: 4, kitAlertSeen: "False"); // seed 4: two kills drop a med_kit while enemies remain
        var kits = new HashSet<GameObject>();
        Func<bool> newKit = () => Host.SceneObjects.Where(g => g.name == "med_kit(Clone)").ToList().Count(kits.Add) > 0;

        Shoot(newKit);
        s.Run("wait 1");
        Assert.NotEmpty(Enemies);
        Assert.True(Handler.AlertDialogPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("True", PlayerPrefs.GetString("MediKitAlertDialog"));
        s.Run("click LevelHandler OkButtonMethod");
        Assert.False(Handler.AlertDialogPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        Shoot(newKit);
        s.Run("wait 1.5");
        Assert.Equal(2, kits.Count);
        Assert.NotEmpty(Enemies);
        Assert.False(Handler.AlertDialogPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }
}
