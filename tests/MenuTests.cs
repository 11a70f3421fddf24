using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static bool Unlocked(string button) => Play.Find(button).GetComponent<Button>().interactable;

    static string SavedFile => Path.Combine(Application.persistentDataPath, "levelBeg.dat");

    /// <summary>The main menu opens a scene by name with the click sound, by build index, and quits.</summary>
    [Fact]
    public void MainMenuOpensScenesAndQuits()
    {
        Play.Open("Main_menu");
        AudioSource click = Play.Find("Scenemanager").GetComponent<AudioSource>();
        Play.Click("Beginner");
        Assert.Equal("levelmanager Beginer", Engine.sceneName);
        Assert.Equal(1, click.plays);

        Play.NewRun("Main_menu");
        Play.Click("Penjumlahan");
        Play.Click("Home");
        Assert.Equal("Main_menu", Engine.sceneName);
        Play.Click("Quit");
        Assert.True(Engine.quit);
    }

    /// <summary>With no progress only level 1 is open; a locked button does nothing, an open one opens its level.</summary>
    [Fact]
    public void LevelMenuOpensOnlyUnlockedLevels()
    {
        Play.Open("levelmanager Moderate");
        Assert.True(Unlocked("1"));
        Assert.All(Enumerable.Range(2, 9), i => Assert.False(Unlocked(i.ToString())));
        Assert.False(Play.Find("gembok").GetComponent<RawImage>().enabled);
        Play.Click("2");
        Assert.Equal("levelmanager Moderate", Engine.sceneName);
        Play.Click("1");
        Assert.Equal("Level1mod", Engine.sceneName);
    }

    [Fact]
    public void ProgressSavedInLevelBegUnlocksButtons()
    {
        Play.Open("Main_menu");
        File.WriteAllText(SavedFile, "{\"leveldataBeg\":3}");
        Play.NewRun("levelmanager Advance");
        Assert.True(Unlocked("3"));
        Assert.False(Unlocked("4"));
    }

    [Fact]
    public void MalformedLevelBegIsIgnored()
    {
        Play.Open("Main_menu");
        File.WriteAllText(SavedFile, "{leveldataBeg:");
        Play.NewRun("levelmanager Beginer");
        Assert.True(Unlocked("1"));
        Assert.False(Unlocked("2"));
        Assert.DoesNotContain(Engine.log, line => line.StartsWith("Error"));
    }

    /// <summary>The end panel's next-level button saves progress and opens the next level; a new run keeps it.</summary>
    [Fact]
    public void NextLevelSavesProgressThatANewRunKeeps()
    {
        Play.Open("Level1");
        Play.LoseRound();
        Play.Click("Next");
        Assert.Equal("Level2", Engine.sceneName);
        Assert.Equal(2, PlayerPrefs.GetInt("Level", 0));
        Assert.Equal("{\"leveldataBeg\":2}", File.ReadAllText(SavedFile));

        Play.NewRun("levelmanager Beginer");
        Assert.True(Unlocked("2"));
        Assert.False(Unlocked("3"));
    }

    [Fact]
    public void ProgressNeverMovesBack()
    {
        Play.Open("Main_menu");
        PlayerPrefs.SetInt("Level", 5);
        Play.NewRun("Level1");
        Buttonsetting settings = Play.Find("Buttonsetting").GetComponent<Buttonsetting>();
        settings.ButtonNextLevel();
        Engine.Frame();
        Assert.Equal("Level2", Engine.sceneName);
        Assert.Equal(5, PlayerPrefs.GetInt("Level", 0));
        Assert.False(File.Exists(SavedFile));
    }

    /// <summary>The pause menu's Menu goes back to the level's own level menu, with time running again.</summary>
    [Theory]
    [InlineData("Level3", "levelmanager Beginer")]
    [InlineData("Level3mod", "levelmanager Moderate")]
    [InlineData("Level3Adv", "levelmanager Advance")]
    public void MenuButtonsGoBackToTheirLevelMenu(string level, string menu)
    {
        Play.Open(level);
        AudioSource click = Play.Find("Buttonsetting").GetComponent<AudioSource>();
        Engine.Run(1);
        Assert.False(Engine.Click("Menu"));
        Play.Click("Pause");
        Assert.Equal(0, Time.timeScale);
        Play.Click("Menu");
        Assert.Equal(menu, Engine.sceneName);
        Assert.Equal(1, click.plays);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>Leaving a level by its end panel lets time run in what opens next.</summary>
    [Fact]
    public void ALessonOpenedAfterALevelRuns()
    {
        Play.Open("Level10");
        Play.LoseRound();
        Play.Click("Next");
        Play.Click("Back");
        Play.Click("Penjumlahan");
        Engine.Run(90);
        Assert.Equal("3 + 4 = 7", Play.Text("teks1"));
    }
}
