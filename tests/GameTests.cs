/*
 * Plays the game end to end through a GameSession that takes one text command at a time, then
 * checks the scene by looking up objects, labels, tags and saved preferences. Level builds a fresh
 * Android session with a seed and stores the saved progress and score in PlayerPrefs. It then
 * replays the menu taps that Route lists. Each test goes on to drive joystick, aim, fire, wait,
 * key and click commands, asserting on the returned transcript and on object state. The helpers
 * search the live scene through GameObject.Find and tag lookups, so they see only active objects,
 * and every test replaces the shared session field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game's jobs, each played through GameSession as a player would.</summary>
public class GameTests
{
    /// <summary>
    /// Set by Level at the start of each test; Run sends every command to it, so tests in this
    /// class cannot share a session.
    /// </summary>
    GameSession s;

    /// <summary>
    /// Runs the commands in order and joins their replies with newlines, so Count can later tally
    /// whole lines such as one death sound per kill.
    /// </summary>
    string Run(params string[] lines) { return string.Join("\n", lines.Select(l => s.Run(l))); }

    /// <summary>From the menu to level n (scene 2, or scene 3 past level 10) with its levels unlocked.</summary>
    string Level(int n, int seed = 0, int savedScore = 0, string menu = "show")
    {
        s = new GameSession(null, RuntimePlatform.Android, seed);
        // Progress and score are stored before the first command runs. For example, Level(7)
        // stores 6 cleared levels, and Route then taps the right arrow six times from level 1.
        PlayerPrefs.SetInt("NoOfLevelsCleared", n - 1);
        PlayerPrefs.SetInt("MyTotalScore", savedScore);
        // The menu command's reply comes first, then the route's replies, so a caller can search
        // one string for scene loads and sounds.
        return s.Run(menu) + "\n" + Run(Route(n));
    }

    /// <summary>The taps from the menu to level n: story mode, and past level 10 back to the menu (which
    /// then reads the cleared count) and survival mode; right arrows up to n; the mission started.</summary>
    public static string[] Route(int n)
    {
        var lines = new List<string> { "click Canvas FirstStoryModeButton", "click Canvas StoryModeButton" };
        // Past level 10 the route leaves story mode with Escape and takes the survival button, so
        // arrows are then counted from 11.
        if (n > 10) lines.AddRange(new[] { "key Escape", "click Canvas SurvivalModeButon" });
        // Each arrow moves one level: n - 1 taps from level 1, or n - 11 from level 11. So
        // Route(7) adds six, Route(12) adds one and Route(11) adds none.
        for (int i = n > 10 ? 11 : 1; i < n; i++) lines.Add("click Canvas RightArrowButton");
        lines.Add("click Canvas MissionStartMethod");
        return lines.ToArray();
    }

    static GameObject Find(string name) { return GameObject.Find(name); }
    /// <summary>
    /// Find sees only objects active in the hierarchy, so On is false both for an absent object and
    /// for a hidden panel.
    /// </summary>
    static bool On(string name) { return GameObject.Find(name) != null; }
    /// <summary>
    /// Throws a NullReferenceException if the object is hidden or absent or has no Text, so call it
    /// only when the label should be showing.
    /// </summary>
    static string Label(string name) { return Find(name).GetComponent<Text>().text; }
    /// <summary>
    /// Counts active objects still tagged Enemy; a killed enemy is retagged Untagged at once, as
    /// the head-shot test checks, and drops out even while its body remains.
    /// </summary>
    static int Enemies() { return GameObject.FindGameObjectsWithTag("Enemy").Length; }
    /// <summary>
    /// Counts whole transcript lines equal to what, so Count(fought, "sound: enemy death") gives
    /// the number of death sounds heard.
    /// </summary>
    static int Count(string text, string what) { return text.Split('\n').Count(l => l == what); }

    [Fact]
    public void Level1OpensWithHelpMeAndTheGunOnTheGroundStartsTheZombies()
    {
        string opened = Level(1) + s.Run("wait 0.1");
        Assert.Contains("scene 4 loaded", opened);
        Assert.Contains("sound: help me", opened);
        Assert.True(On("openingGameText"));
        Assert.False(On("objectiveLabel"));
        // The pick-up button is expected only near the gun: walking forward 0.6 s brings it up,
        // and the same walk back hides it.
        Run("joy 0 1", "wait 0.6", "joy 0 0");
        Assert.True(On("gunPickerBtn"));
        Run("joy 0 -1", "wait 0.6", "joy 0 0");
        Assert.False(On("gunPickerBtn"));
        // Picking the gun up swaps the ground gun for the held one and shows the crosshair. It
        // also brings in two zombies of each status kind and turns scoring on.
        Run("joy 0 1", "wait 0.6", "joy 0 0", "click LevelHandler GunPicker");
        Assert.True(On("Gun04Start"));
        Assert.True(On("crossHair"));
        Assert.False(On("gunPickerBtn") || On("GunOnGround"));
        var enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(2, enemies.Count(e => e.GetComponent<status_withOutMecanim>() != null));
        Assert.Equal(2, enemies.Count(e => e.GetComponent<Status>() != null));
        Assert.True(Find("LevelHandler").GetComponent<ScoreScript>().enabled);
        // The objective label must appear between 2.8 and 3.1 seconds after the pick-up, and not
        // before.
        Run("wait 2.8");
        Assert.False(On("objectiveLabel"));
        Run("wait 0.3");
        Assert.Equal("Level 1: find the gun, then kill every zombie", Label("objectiveLabel"));
    }

    [Fact]
    public void Levels2And9MoveThePlayerAndSpawnByTheirOwnRules()
    {
        Level(2);
        Assert.Equal("Level 2: kill every zombie", Label("objectiveLabel"));
        Assert.True(Find("LevelHandler").GetComponent<Level2>().enabled);
        // Each level moves the player along x: level 2 to 100, level 9 to 800 below, and level 10
        // to 900 in a later test.
        Assert.Equal(100f, Find("Player").transform.position.x);
        Assert.Equal(3, Enemies());
        // Within 2.1 seconds two zombie dogs join the three starting enemies, making five.
        Run("wait 2.1");
        Assert.Equal(5, Enemies());
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Count(e => e.name == "zombie dog(Clone)"));

        Level(9, seed: 1);
        Assert.Equal("Level 9: kill the zombies and power on the generator", Label("objectiveLabel"));
        Assert.Equal(800f, Find("Player").transform.position.x);
        Assert.True(On("arrow9"));
        Assert.Equal(7, Enemies());
        string fought = "";
        // Aims and waits one second per round, up to twelve rounds, until the objective turns to
        // the generator prompt; every death sound stays in the transcript.
        for (int i = 0; i < 12 && !Label("objectiveLabel").StartsWith("Tap"); i++) fought += Run("aim", "wait 1");
        Assert.Equal("Tap On Generator to power on", Label("objectiveLabel"));
        // Three enemies are expected to spawn during the fight, and kills are counted from death
        // sounds. For example, 4 deaths leave 7 + 3 - 4 = 6 enemies.
        Assert.Equal(7 + 3 - Count(fought, "sound: enemy death"), Enemies());
    }

    [Fact]
    public void TheCrosshairTurnsRedOnAnEnemyAndTheGunsFireAndSwitch()
    {
        Level(2);
        var cross = Find("crossHair").GetComponent<Image>();
        var zombie = Find("zombie(Clone)").GetComponent<status_withOutMecanim>();
        Assert.Contains("aimed at zombie(Clone) (25", Run("aim"));
        Assert.Contains("sound: flesh hit", Run("click btnFire OnClick"));
        // After one body shot the zombie is at 50 hp, and the crosshair, not re-aimed yet, is
        // still white.
        Assert.Equal(50, zombie.hp);
        Assert.Equal(Color.white, cross.color);
        // The zombie dies within five seconds. The next aim's reply already holds a flesh hit, and
        // the crosshair turns red.
        Assert.Contains("sound: enemy death", Run("wait 5"));
        Assert.Contains("sound: flesh hit", Run("aim"));
        Assert.Equal(Color.red, cross.color);
        // Turning right for two seconds takes the crosshair off every enemy, and it goes back to
        // white.
        Run("joy 1 0", "wait 2", "joy 0 0");
        Assert.Equal(Color.white, cross.color);

        // The MP5 is unlocked through PlayerPrefs first. The handler's switch then shows the MP5
        // and its sprite on the button, and the button's own click switches back.
        PlayerPrefs.SetInt("MP5_AnimAvailable", 1);
        var button = Find("btnSwitchGun").GetComponent<Image>();
        Run("click LevelHandler SwitchGunMethod");
        Assert.True(On("MP5_Anim") && !On("Gun04Start"));
        Assert.Equal("MP5_Anim", button.sprite.name);
        Run("click btnSwitchGun OnClick");
        Assert.True(On("Gun04Start") && !On("MP5_Anim"));
    }

    [Fact]
    public void BodyShotsWearHpDownAHeadShotScoresTenAndAMedKitHeals()
    {
        Level(7, seed: 12);
        GameObject mecanim = Find("mecanim zombie(Clone)"), zombie = Find("zombie(Clone)");
        Text headShot = Find("LevelHandler").GetComponent<LevelHandler>().HeadShotText;
        Image health = Find("healthBar").GetComponent<Image>();
        Assert.Contains("aimed at mecanim zombie(Clone)", Run("aim Head"));
        // With the head aimed, the first shot leaves the mecanim zombie at 50 hp, and the second
        // kills it with a ten-point headshot label at full alpha.
        Run("click btnFire OnClick", "wait 0.3");
        Assert.Equal(50, mecanim.GetComponent<Status>().hp);
        Assert.Contains("sound: enemy death", Run("click btnFire OnClick"));
        Assert.Equal("+10 Headshot", headShot.text);
        Assert.True(headShot.gameObject.activeSelf);
        Assert.Equal(1, headShot.color.a);
        // A killed enemy loses its Enemy tag at once while its body stays and its death animation
        // runs.
        Assert.Equal("Untagged", mecanim.tag);
        Assert.True(mecanim.GetComponent<Animator>().GetBool("death1"));
        // Turns away and backs into the other zombie, to be bitten.
        Run("joy 1 0", "wait 2");
        Assert.True(mecanim != null);
        Run("joy 0 -1", "wait 3", "joy 0 0", "wait 4");
        // The body is destroyed within the next seven seconds. The headshot's ten points reach the
        // score label while the headshot text fades out.
        Assert.True(mecanim == null);
        Assert.Equal("10", Label("scoreText"));
        Assert.True(headShot.color.a < 0.1f);
        // Backing into the other zombie cost some health.
        Assert.True(health.fillAmount < 1);
        // One aim is expected to bring the plain zombie to 50 hp, and 0.3 s later it dies and
        // leaves a med kit.
        Run("aim");
        Assert.Equal(50, zombie.GetComponent<status_withOutMecanim>().hp);
        Assert.Contains("sound: enemy death", Run("wait 0.3"));
        Assert.Equal("Untagged", zombie.tag);
        Assert.True(zombie.GetComponent<Animation>().IsPlaying("death1"));
        // A second after the kit appears, its alert panel shows and time stops until OK is tapped.
        Assert.True(On("med_kit(Clone)"));
        Run("wait 1");
        Assert.True(On("AlertDialogPanel"));
        Assert.Equal(0, Time.timeScale);
        // Once the body is gone the crosshair rests on the med kit, which the gun shoots.
        Assert.Contains("sound: medikit hit", Run("click LevelHandler OkButtonMethod", "wait 4"));
        Assert.False(On("AlertDialogPanel"));
        Assert.True(zombie == null);
        // One more second with the kit shot restores full health.
        Run("wait 1");
        Assert.True(health.fillAmount >= 1);
    }

    [Fact]
    public void ZombiesWakeWalkRunAndBiteAndASoldierFires()
    {
        Level(6);
        var all = GameObject.FindGameObjectsWithTag("Enemy");
        // Enemies are picked by spawn position: the one at z = 25 starts near the player and the
        // one at x = 485 far away.
        GameObject near = all.First(e => e.transform.position.z == 25), far = all.First(e => e.transform.position.x == 485);
        GameObject mecanim = Find("mecanim zombie(Clone)"), soldier = Find("soldier(Clone)"), player = Find("Player");
        Run("joy 1 0", "wait 2", "joy 0 0");
        // After the turn, the near zombie already walks while the far one's AI is still off. 3.2 s
        // later that AI is on, yet the zombie is still over 25 units away.
        Assert.False(far.GetComponent<ZombieAIWithoutMecanimController>().enabled);
        Assert.True(near.GetComponent<Animation>().IsPlaying("walk"));
        Run("wait 3.2");
        Assert.True(far.GetComponent<ZombieAIWithoutMecanimController>().enabled);
        Assert.True(Vector3.Distance(far.transform.position, player.transform.position) > 25);
        // Backing toward the zombies makes the near one switch to its run clip, at agent speed 3.
        Run("joy 0 -1", "wait 3", "joy 0 0");
        Assert.True(near.GetComponent<Animation>().IsPlaying("run"));
        Assert.Equal(3, near.GetComponent<NavMeshAgent>().speed);
        string bitten = Run("wait 5");
        Assert.Contains("sound: player hit", bitten);
        Assert.Contains("sound: blood splash", bitten);
        Assert.True(near.GetComponent<Animation>().IsPlaying("attack"));
        Assert.True(mecanim.GetComponent<Animator>().GetBool("isAttack"));
        Assert.True(new[] { "anim_Plaer", "anim_player2" }.Any(player.GetComponent<Animation>().IsPlaying));
        // Health falls a tenth per bite. A fill of 0.7 gives lost = 3, and the check wants at
        // least one whole bite within 0.01.
        float lost = (1 - Find("healthBar").GetComponent<Image>().fillAmount) * 10;
        Assert.True(lost >= 1 && Math.Abs(lost - Math.Round(lost)) < 0.01);
        Assert.True(On("bloodImage"));
        Assert.True(On("blood(Clone)"));
        // The soldier is expected within 10.5 units, with its EnemyFire child component on and a
        // bullet in the scene.
        Assert.True(Vector3.Distance(soldier.transform.position, player.transform.position) <= 10.5f);
        Assert.True(soldier.GetComponentInChildren<EnemyFire>().enabled);
        Assert.True(On("bullet(Clone)"));
    }

    [Fact]
    public void ClearingLevel9AfterTheGeneratorAndLevel10LeadsToChapter2()
    {
        Level(9, seed: 1);
        PlayerPrefs.SetString("MediKitAlertDialog", "True"); // seen in earlier play: no pause for a kit
        string played = "";
        // Up to 40 one-second rounds of aiming to clear every enemy, including those spawned
        // during the fight.
        for (int i = 0; i < 40 && Enemies() > 0; i++) played += Run("aim", "wait 1");
        Assert.Equal(0, Enemies());
        Run("wait 5");
        // With all enemies dead, the level still waits for the generator: no completion panel, HUD
        // still up.
        Assert.False(On("MissionCompletePanel"));
        Assert.True(On("HudPanel"));
        // The generator tap completes the level within 4.5 s, shows an interstitial ad and stores
        // 9 cleared levels.
        played = Run("click Generator OnMouseDown", "wait 4.5");
        Assert.True(On("MissionCompletePanel"));
        Assert.False(On("HudPanel"));
        Assert.Contains("ad shown: interstitial", played);
        Assert.Equal(9, PlayerPrefs.GetInt("NoOfLevelsCleared"));
        Run("wait 2");
        // Two seconds after completion the listener volume is 0; the home test expects it back at
        // 1 after leaving.
        Assert.Equal(0, AudioListener.volume);

        // NextChapter from level 9 reloads scene 4 with level 10. From level 10 it loads scene 5
        // with level 11 selected.
        Assert.Contains("scene 4 loaded", Run("click LevelHandler NextChapterMethod"));
        Assert.Equal("Level 10: survive the horde", Label("objectiveLabel"));
        Assert.Equal(900f, Find("Player").transform.position.x);
        // Level 10 has no kill target to watch, so the loop runs up to 70 one-second rounds until
        // the completion panel shows.
        for (int i = 0; i < 70 && !On("MissionCompletePanel"); i++) Run("aim", "wait 1");
        Assert.True(On("MissionCompletePanel"));
        Assert.Equal(10, PlayerPrefs.GetInt("NoOfLevelsCleared"));
        Assert.Contains("scene 5 loaded", Run("click LevelHandler NextChapterMethod"));
        Assert.Equal(11, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.Equal("Level 11: kill every zombie", Label("objectiveLabel"));
    }

    [Fact]
    public void DeathOffersAReviveForASavedScoreAboveTwentyFiveElseFails()
    {
        // Starts level 6 with the given saved score, turns and backs into the zombies as the
        // head-shot test does, then waits nine seconds for the bites to end the player.
        Action<int> die = score =>
        {
            Level(6, savedScore: score);
            Run("joy 1 0", "wait 2", "joy 0 -1", "wait 3", "joy 0 0", "wait 9");
        };
        // A saved score of 25 leads to the failed panel, while 26 brings the revive panel, which
        // pauses time.
        die(25);
        Assert.True(On("FailedPanel"));
        Assert.False(On("RevivePanel") || On("HudPanel"));

        die(26);
        Assert.True(On("RevivePanel"));
        Assert.False(On("FailedPanel") || On("HudPanel"));
        Assert.Equal(0, Time.timeScale);
        // Declining the revive falls through to the failed panel and restarts time.
        Run("click LevelHandler CrossButtonMethod");
        Assert.True(On("FailedPanel"));
        Assert.False(On("RevivePanel"));
        Assert.Equal(1, Time.timeScale);

        die(26);
        // Reviving shows a video ad and restores the HUD, time and movement input, with health
        // over half full.
        Assert.Contains("ad shown: video", Run("click LevelHandler ReviveGameNow"));
        Assert.False(On("RevivePanel"));
        Assert.True(On("HudPanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find("Player").GetComponent<FPSInputController>().enabled);
        Assert.True(Find("healthBar").GetComponent<Image>().fillAmount > 0.5f, "health not refilled");
        // 1.5 s later the score reads 1, both on screen and in MyTotalScore, where 26 had been
        // saved.
        Run("wait 1.5");
        Assert.Equal("1", Label("scoreText"));
        Assert.Equal(1, PlayerPrefs.GetInt("MyTotalScore"));
    }

    [Fact]
    public void PauseStopsTimeAndResumeReplayAndHomeLeaveIt()
    {
        Level(2);
        Run("key Escape");
        Assert.True(On("PausePanel"));
        Assert.False(On("HudPanel"));
        // While paused, every command is refused with the reply "input is off".
        Assert.Equal("input is off", Run("aim"));
        // Time still runs 1.8 s after Escape and has stopped by 2.1 s, so the pause takes hold
        // about two seconds late.
        Run("wait 1.8");
        Assert.Equal(1, Time.timeScale);
        Run("wait 0.3");
        Assert.Equal(0, Time.timeScale);
        Run("click LevelHandler ResumeGameMethod");
        Assert.False(On("PausePanel"));
        Assert.True(On("HudPanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.StartsWith("aimed at", Run("aim"));

        Run("click LevelHandler PauseGameMethod", "wait 2.1");
        Assert.True(On("PausePanel"));
        // Replay reloads scene 4 with time running, the pause panel gone and the level's three
        // enemies back.
        Assert.Contains("scene 4 loaded", Run("click LevelHandler ReplayGameMethod"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(On("PausePanel"));
        Assert.Equal(3, Enemies());
        Run("key Escape", "wait 2.1");
        // Home loads scene 1 and leaves both time and the listener volume at 1.
        Assert.Contains("scene 1 loaded", Run("click LevelHandler HomeMethod"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void CylinderAndMp5AlertsPauseUntilTheirOkButtons()
    {
        Level(5, seed: 1);
        // The cylinder alert must appear between 3.9 and 4.1 s into level 5, and it stops time.
        Run("wait 3.9");
        Assert.False(On("AlerDialogCylinderr"));
        Run("wait 0.2");
        Assert.True(On("AlerDialogCylinderr"));
        Assert.Equal(0, Time.timeScale);
        // The dialog's own play and stop buttons set time to 1 and 0; only the handler's OK button
        // closes it.
        Run("click AlerDialogCylinderr PlayGameNow");
        Assert.Equal(1, Time.timeScale);
        Run("click AlerDialogCylinderr StopGameNow");
        Assert.Equal(0, Time.timeScale);
        Run("click LevelHandler OkButtonCylinderAlertPanel");
        Assert.False(On("AlerDialogCylinderr"));
        Assert.Equal(1, Time.timeScale);
        // Walking forward 1.5 s brings up the MP5 alert, which also stops time until its OK
        // button.
        Run("joy 0 1", "wait 1.5", "joy 0 0");
        Assert.True(On("AlertDialogMp5"));
        Assert.Equal(0, Time.timeScale);
        Run("click LevelHandler OkButtonMp5AlertPanel");
        Assert.False(On("AlertDialogMp5"));
        Assert.Equal(1, Time.timeScale);
        // After a replay the cylinder alert, already seen, is not shown again within 4.5 s.
        Run("click LevelHandler ReplayGameMethod", "wait 4.5");
        Assert.False(On("AlerDialogCylinderr"));
    }

    [Fact]
    public void HoldingTheJumpButtonJumps()
    {
        Level(2);
        Transform player = Find("Player").transform;
        // Holding the button lifts the player above 0.3 within 0.2 s and keeps it above 0 a second
        // later. After release and 1.5 s it rests at exactly y = 0.
        Run("press btnJump", "wait 0.2");
        Assert.True(player.position.y > 0.3f);
        Run("wait 1");
        Assert.True(player.position.y > 0);
        Run("release btnJump", "wait 1.5");
        Assert.Equal(0, player.position.y);
    }

    [Fact]
    public void EffectsSpinMoveWatchFadeAndSilentBlood()
    {
        // Enters through the menu's SoundOnnButton rather than "show". The blood's AudioSource is
        // then expected to be muted and its splash unheard.
        Level(1, menu: "click Canvas SoundOnnButton");
        // Console.Error is redirected so the debug line "its in front" can be searched; the
        // finally block puts the old writer back even when an assertion fails.
        TextWriter console = Console.Error;
        var log = new StringWriter();
        Console.SetError(log);
        try
        {
            Transform gun = Find("GunOnGround").transform, player = Find("Player").transform;
            Vector3 facing = gun.forward;
            Run("wait 0.1");
            // The gun on the ground spins: its facing has changed after 0.1 s.
            Assert.NotEqual(facing, gun.forward);
            Assert.Contains("its in front", log.ToString());
            Run("joy 1 0", "wait 2", "click LevelHandler GunPicker");
            // Turning for 2 s leaves the player facing almost straight along negative z, so
            // backing for 3 s carries it past z = 14 toward the zombies.
            Assert.True(player.forward.z < -0.9f);
            Run("joy 0 -1", "wait 3", "joy 0 0");
            Assert.True(player.position.z > 14);
            // The log is emptied so the next check covers only the bite.
            log.GetStringBuilder().Clear();
            string bitten = Run("wait 3");
            Assert.DoesNotContain("its in front", log.ToString());
            Assert.True(On("bloodImage"));
            // The blood overlay appears at full alpha and fades below 0.1 within 2.5 s. The blood
            // object is destroyed within a further 6 s.
            Assert.Equal(1, Find("bloodImage").GetComponent<Image>().color.a);
            GameObject blood = Find("blood(Clone)");
            Assert.True(blood.GetComponent<AudioSource>().mute);
            Assert.DoesNotContain("sound: blood splash", bitten);
            Run("wait 2.5");
            Assert.True(Find("bloodImage").GetComponent<Image>().color.a < 0.1f);
            Run("wait 6");
            Assert.True(blood == null);
        }
        finally { Console.SetError(console); }
    }
}
