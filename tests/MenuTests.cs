/*
 * Holds the helpers the level-selection tests import and checks the main menu, scene 1, through
 * scripted GameSession commands. Play runs commands in order and joins their replies with
 * newlines, so a test can look for one reply following another. The tests read state back through
 * PlayerPrefs, Application.loadedLevel and the scene objects found by name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    internal static string Play(GameSession s, params string[] commands) => string.Join("\n", commands.Select(s.Run));
    /// <summary>
    /// GameObject.Find finds active objects only, so this is false both for a missing object and
    /// for an inactive one, which is how tests tell shown panels from hidden ones.
    /// </summary>
    internal static bool On(string name) => GameObject.Find(name) != null;
    internal static GameObject Go(string name) => GameObject.Find(name);
    internal static string Text(string name) => Go(name).GetComponent<Text>().text;

    static float MusicVolume => Go("Music").GetComponent<AudioSource>().volume;

    // The menu reloaded by a player (ButtonBackWeapons) with NoOfLevelsCleared set.
    internal static GameSession Cleared(int cleared)
    {
        var s = new GameSession();
        // The count is written once the session is up, and the reload through ButtonBackWeapons
        // brings the menu up again with it.
        PlayerPrefs.SetInt("NoOfLevelsCleared", cleared);
        s.Run("click Canvas ButtonBackWeapons");
        return s;
    }

    [Theory]
    [InlineData(0f, 1f, 9)]
    [InlineData(1f, 0f, 10)]
    public void MenuOpensWithTheSavedSettings(float sound, float music, int cleared)
    {
        string file = Path.GetTempFileName();
        // A first session on the file is opened only so the prefs written next are kept in it; the
        // second session then starts the menu from them.
        new GameSession(file);
        PlayerPrefs.SetFloat("SoundValue", sound);
        PlayerPrefs.SetFloat("MusicValue", music);
        PlayerPrefs.SetInt("NoOfLevelsCleared", cleared);
        var s = new GameSession(file);
        string said = s.Run("show");
        Assert.Contains("ad shown: banner", said);
        Assert.True(AdMob.isInterstitalReady());
        Shows("Sound", sound, AudioListener.volume);
        Shows("Music", music, MusicVolume);
        // Music is reported playing only when both values are 1, so neither row here expects it.
        Assert.Equal(sound * music == 1, said.Contains("playing: music"));
        // The survival lock shows below 10 cleared: 9 shows it, 10 hides it.
        Assert.Equal(cleared < 10, On("survivalModeLock"));
        File.Delete(file);
    }

    static void Shows(string p, float v, float volume)
    {
        // Exactly one button of the pair shows: value 1 shows the On button, value 0 the Off
        // button.
        Assert.True(On(p + "OnBtn") == (v == 1) && On(p + "OffBtn") == (v == 0));
        Assert.Equal(v, volume);
    }

    static void Toggle(string p, System.Func<float> volume)
    {
        var s = new GameSession();
        foreach (float v in new[] { 0f, 1f })
        {
            // Clicking the On button sets the value to 0, and the Off button sets it back to 1, in
            // that order from a fresh session.
            s.Run("click Canvas " + p + (v == 0 ? "OnnButton" : "OffButton"));
            Shows(p, v, volume());
            Assert.Equal(v, PlayerPrefs.GetFloat(p + "Value", -1));
            Assert.Equal(v == 1, s.Run("show").Contains("playing: music"));
        }
    }

    [Fact]
    public void SoundToggleSwapsButtonsAndSavesTheValue() => Toggle("Sound", () => AudioListener.volume);

    [Fact]
    public void MusicToggleSwapsButtonsAndSavesTheValue() => Toggle("Music", () => MusicVolume);

    [Fact]
    public void StoryModeOpensItsPanelClosesOnBackKeyAndStartsScene2()
    {
        var s = new GameSession();
        Assert.Contains("sound: button click", s.Run("click Canvas FirstStoryModeButton"));
        Assert.True(On("StoryModePanel") && !On("storyBtn") && !On("survivalBtn"));
        // With the story panel open, Escape only closes the panel: no ad, and unlike Escape on the
        // bare menu, no exit dialog.
        Assert.DoesNotContain("ad shown", s.Run("key Escape"));
        Assert.True(!On("StoryModePanel") && On("storyBtn") && On("survivalBtn") && !On("ExitDialogPanel"));
        Assert.Contains("scene 2 loaded", Play(s, "click Canvas FirstStoryModeButton", "click Canvas StoryModeButton"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Theory]
    [InlineData(9, false)]
    [InlineData(10, true)]
    public void SurvivalModeOpensScene3OnlyAfterTenLevels(int cleared, bool opens)
    {
        var s = Cleared(cleared);
        string said = s.Run("click Canvas SurvivalModeButon");
        Assert.Equal(opens, said.Contains("scene 3 loaded"));
        Assert.Equal(opens ? 3 : 1, Application.loadedLevel);
        Assert.Equal(!opens, On("infectedToClear"));
    }

    [Fact]
    public void ExitShowsTheDialogWithAnAdAndQuitsOrRestarts()
    {
        var s = new GameSession();
        // Both the Exit button and Escape open the dialog with a video ad; RestartApp hides it and
        // brings the menu back, so the loop can try both.
        foreach (string open in new[] { "click Canvas Exit", "key Escape" })
        {
            Assert.Contains("ad shown: video", s.Run(open));
            Assert.True(On("ExitDialogPanel") && !On("MainMenuPanel") && !On("ModesPanel") && !On("MenuTitle"));
            s.Run("click Canvas RestartApp");
            Assert.True(!On("ExitDialogPanel") && On("MainMenuPanel") && On("ModesPanel") && On("MenuTitle"));
        }
        Assert.Contains("quit", Play(s, "click Canvas Exit", "click Canvas ApplicationDestroy"));
        Assert.True(s.Ended);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, "https://play.google.com/store/apps/dev?id=", "https://play.google.com/store/apps/details?id={0}")]
    [InlineData(RuntimePlatform.IPhonePlayer, "https://itunes.apple.com/us/developer/", "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=000000000&")]
    [InlineData(RuntimePlatform.WindowsPlayer, null, null)]
    public void MoreAndRateOpenTheStorePages(RuntimePlatform platform, string more, string rate)
    {
        var s = new GameSession(platform: platform);
        string m = s.Run("click Canvas More"), r = s.Run("click Canvas Rate");
        if (more == null) { Assert.DoesNotContain("opened", m + r); return; }
        Assert.Contains("opened " + more, m);
        // The Android rate address takes the bundle identifier in its placeholder; the iPhone one
        // has none, so string.Format leaves it unchanged.
        Assert.Contains("opened " + string.Format(rate, Application.bundleIdentifier), r);
    }

    [Fact]
    public void GunSelectionComingSoonAndBackReloadsTheMenu()
    {
        var s = new GameSession();
        s.Run("click Canvas GunSelectionMethod");
        Assert.Equal(1, PlayerPrefs.GetInt("MP5_AnimAvailable"));
        Assert.Equal(0, PlayerPrefs.GetInt("AK47_AnimAvailable"));
        Assert.Equal("Gun Selected", Text("warningText"));
        s.Run("click Canvas ShowComingSoonPanel");
        Assert.True(On("comingSoonPanel"));
        Assert.Contains("scene 1 loaded", s.Run("click Canvas ButtonBackWeapons"));
        Assert.False(On("comingSoonPanel"));
        Assert.Equal("", Text("warningText"));
    }

    [Fact]
    public void MenuSceneryMoves()
    {
        var s = new GameSession();
        GameObject[] Enemies() => GameObject.FindGameObjectsWithTag("Enemy");
        Material sheet = Go("fireSprite").GetComponent<Renderer>().material;
        Transform panel = Go("MainMenuPanel").transform;
        // The fire sheet is a 4 by 4 grid at scale 0.25; cell c sits at x = (c % 4) * 0.25, y =
        // 0.75 - (c / 4) * 0.25, so cell 0 is (0, 0.75) and cell 6 is (0.5, 0.5).
        Assert.Equal(new Vector2(0, 0.75f), sheet.GetTextureOffset("_MainTex"));
        // The main panel starts near -8 on x and slides to about 0 by roughly 4 s in.
        Assert.InRange(panel.position.x, -8f, -7.8f);
        s.Run("wait 0.667"); // cell 6
        Assert.Equal(new Vector2(0.5f, 0.5f), sheet.GetTextureOffset("_MainTex"));
        Assert.Equal(new Vector2(0.25f, 0.25f), sheet.GetTextureScale("_MainTex"));
        s.Run("wait 1"); // cell 16 = 0
        Assert.Equal(new Vector2(0, 0.75f), sheet.GetTextureOffset("_MainTex"));
        Assert.InRange(panel.position.x, -4.5f, -2.5f);
        // Two enemies are in the scene from the start; the spawner then adds one clone within 6.5
        // units of ZombieGenerator.
        Assert.Equal(2, Enemies().Length);
        s.Run("wait 0.5");
        GameObject made = Enemies().Single(g => g.name.EndsWith("(Clone)"));
        Assert.InRange(Vector3.Distance(made.transform.position, Go("ZombieGenerator").transform.position), 0f, 6.5f);
        s.Run("wait 2");
        Assert.InRange(panel.position.x, -0.1f, 0f);
        Vector3[] points = new[] { "googleAnalyticss", "p2", "p3", "p4", "p5" }.Select(n => Go(n).transform.position).ToArray();
        var reached = new List<int>();
        // Samples the walker every 0.034 s, recording the waypoint it is within 2.05 units of and
        // skipping repeats. It stops after going round all five points and back to the first, or
        // when the step limit runs out.
        for (int i = 0; i < 1500 && reached.Count < 6; i++)
        {
            s.Run("wait 0.034");
            int near = System.Array.FindIndex(points, p => Vector3.Distance(p, Go("walker").transform.position) < 2.05f);
            if (near >= 0 && (reached.Count == 0 || reached[reached.Count - 1] != near)) reached.Add(near);
        }
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 0 }, reached);
        Vector3 camera = Go("MenuCamera").transform.position;
        // The menu zombies stand just under 4 units from the camera, playing idle, and the spawned
        // clone brings the enemy count to three.
        foreach (string zombie in new[] { "menuZombie1", "menuZombie2" })
        {
            Assert.InRange(Vector3.Distance(Go(zombie).transform.position, camera), 3.8f, 4f);
            Assert.True(Go(zombie).GetComponent<Animation>().IsPlaying("idle"));
        }
        Assert.Equal(3, Enemies().Length);
    }
}
