/*
 * Drives the story (scene 2) and survival (scene 3) chapter pickers through a GameSession using
 * MenuTests' helpers. Each test opens a picker with Into, steps through chapters with the arrow
 * methods, and checks the chapter text, picture, arrows and lock, and what starting a mission
 * loads and saves.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MenuTests;

public class LevelSelectionTests
{
    /// <summary>
    /// Scene 2 picks the story button; any other value opens survival.
    /// </summary>
    static string Into(int scene) => scene == 2 ? "click Canvas StoryModeButton" : "click Canvas SurvivalModeButon";
    static string Picture() => Go("levelImage").GetComponent<Image>().sprite.name;
    static string[] Clicks(string method, int n) => Enumerable.Repeat("click Canvas " + method, n).ToArray();

    [Fact]
    public void BrowseShowsChapterImageArrowsAndLock()
    {
        var s = new GameSession();
        s.Run(Into(2));
        Assert.True(Text("ChapterNumberText") == "1" && On("rightArrowButton") && !On("leftArrowButton") && !On("lockSprite"));
        // Ten clicks from chapter 1 go one step past the last chapter, and the picker stays at 10.
        Play(s, Clicks("RightArrowButton", 10));
        Assert.Equal("10", Text("ChapterNumberText"));
        Assert.Equal("level10", Picture());
        Assert.True(!On("rightArrowButton") && On("leftArrowButton") && On("lockSprite"));
        Play(s, Clicks("LeftArrowButton", 10));
        Assert.Equal("1", Text("ChapterNumberText"));
        Assert.Equal("level1", Picture());
        Assert.True(On("rightArrowButton") && !On("leftArrowButton") && !On("lockSprite"));
    }

    [Theory]
    [InlineData(2, 3, 4)]
    [InlineData(3, 12, 5)]
    public void StartAMissionOrGoBack(int scene, int cleared, int game)
    {
        var s = Cleared(cleared);
        Assert.Contains("scene 1 loaded", Play(s, Into(scene), "click Canvas BackButtonMethod"));
        Assert.Contains("scene 1 loaded", Play(s, Into(scene), "key Escape"));
        s.Run(Into(scene));
        // Survival chapters start at index 10, so their chapter text reads index plus one, from 11
        // upward.
        int first = scene == 2 ? 0 : 10;
        // This lands one past the cleared count, on the first locked chapter: story with 3 cleared
        // steps from 0 to 4 (chapter 5), survival with 12 cleared steps from 10 to 13.
        Play(s, Clicks("RightArrowButton", cleared + 1 - first));
        string said = s.Run("click Canvas MissionStartMethod");
        Assert.True(On("WarningDialog"));
        Assert.DoesNotContain("loaded", said);
        Assert.Equal(scene, Application.loadedLevel);
        // One step back is the highest open chapter; starting it loads scene 6 and then the
        // mission scene, and saves the chapter number, 4 or 13.
        said = Play(s, "click Canvas LeftArrowButton", "click Canvas MissionStartMethod");
        Assert.Contains("ad shown: interstitial", said);
        Assert.Contains("scene 6 loaded\nscene " + game + " loaded", said);
        Assert.Equal(game, Application.loadedLevel);
        Assert.Equal(cleared + 1, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.Equal(game, PlayerPrefs.GetInt("NextSceneToLoad"));
    }

    [Theory]
    [InlineData(2, 0, 9, 3)]
    [InlineData(3, 10, 16, 12)]
    public void LockShownForLevelsPastTheClearedCount(int scene, int first, int last, int cleared)
    {
        var s = Cleared(cleared);
        s.Run(Into(scene));
        for (int i = first + 1; i <= last; i++)
        {
            s.Run("click Canvas RightArrowButton");
            Assert.Equal((i + 1).ToString(), Text("ChapterNumberText"));
            // A chapter is locked once its index passes the cleared count: with 3 cleared, story
            // index 4 (chapter 5) is the first lock.
            Assert.Equal(i > cleared, On("lockSprite"));
        }
        for (int i = last - 1; i >= first; i--)
        {
            s.Run("click Canvas LeftArrowButton");
            Assert.Equal(i > cleared, On("lockSprite"));
        }
    }
}
