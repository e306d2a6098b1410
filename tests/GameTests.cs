// One test a job of the game, played through the example's scenes on the engine stand-in.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Re-registers the builders, which also makes fresh templates, then one frame loads the scene,
    /// so every test starts after that frame's Start and Update.
    /// </summary>
    static void Open(string scene)
    {
        Program.Scenes();
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    static void Play(int frames, params KeyCode[] keys)
    {
        // The given keys stay held for all the frames; no keys releases everything.
        Input.held = keys.ToHashSet();
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    static GameObject[] All(string name) => Engine.scene.Where(o => o.name == name).ToArray();

    static Vector2 At(string name) => All(name).Single().GetComponent<Transform>().position;

    static string Text(string name) => All(name).Single().GetComponent<Text>().text;

    /// <summary>
    /// Adds a copy of the game manager's monster template to the current scene at (x, y).
    /// </summary>
    static void Monster(float x, float y) => Object.Instantiate(gamemaneger.Instance.Monster, new Vector2(x, y), Quaternion.identity);

    [Theory]
    [InlineData("menuscene", "start", "gamesence")]
    [InlineData("menuscene", "help", "How_to_play")]
    [InlineData("gamesence", "menu", "menuscene")]
    [InlineData("How_to_play", "back", "menuscene")]
    [InlineData("end", "back", "menuscene")]
    public void ButtonsMoveBetweenScenes(string scene, string button, string next)
    {
        Open(scene);
        Program.Click(button);
        Assert.Equal(next, SceneManager.active);
    }

    [Theory, InlineData("gamesence"), InlineData("How_to_play")]
    public void MonstersAppearAfterTwoSecondsAndFall(string scene)
    {
        Open(scene);
        // Open's frame plus these 119 make 120 frames, two seconds at 1/60 s, with no monster yet.
        // It is at y 6 after the next frame and 0.08 lower after the one after.
        Play(119);
        Assert.Empty(All("monster"));
        Play(1);
        Assert.Equal(6, At("monster").y);
        Assert.InRange(At("monster").x, -8, 8);
        Play(1);
        Assert.Equal(5.92f, At("monster").y, 4);
    }

    [Fact]
    public void KeysAndLeftButtonFlyThePlane()
    {
        Open("gamesence");
        Program.Click("left");
        Play(10, KeyCode.LeftArrow);
        Assert.Equal(-1.6f, At("plane").x, 4);
        Play(10, KeyCode.RightArrow, KeyCode.UpArrow);
        Play(10, KeyCode.DownArrow, KeyCode.UpArrow, KeyCode.LeftArrow, KeyCode.RightArrow);
        Assert.Equal(-0.1f, At("plane").x, 4);
        // The plane starts at (0, -4) from Make, so the last two commands add 1.5 to x and lift it
        // by 1.5 over their 20 frames.
        Assert.Equal(-2.5f, At("plane").y, 4);
    }

    [Fact]
    public void SpaceFiresEveryThreeTenthsOfASecondAndTopTakesBullets()
    {
        Open("gamesence");
        Play(60, KeyCode.Space);
        // Open's frame and 60 held frames, just over one second, yield three bullets.
        Assert.Equal(3, All("bullet").Length);
        Open("gamesence");
        Program.Click("fire");
        Play(111);
        // With the top wall 1 tall and the bullet 0.5, their boxes overlap only above y 7.25, so
        // at 7.2 the bullet survives and the next frame's move brings the removing overlap.
        Assert.Equal(7.2f, At("bullet").y, 4);
        Play(1);
        Assert.Empty(All("bullet"));
    }

    [Fact]
    public void HitTakesBothAwayAndScores()
    {
        Open("gamesence");
        // The monster sits straight above the plane at (0, -4), in the fired bullet's path.
        Monster(0, -2);
        Program.Click("fire");
        Play(10);
        Assert.Empty(All("monster"));
        Assert.Empty(All("bullet"));
        Assert.Equal("1", Text("score"));
    }

    [Fact]
    public void GameOverSavesScoreAndOnlyAGreaterHighScore()
    {
        // PlayerPrefs here is the playerprefs.txt file in the working directory, so values persist
        // across tests.
        PlayerPrefs.SetInt("high_score", 5);
        // At x 0 the monster falls onto the plane. At x 5 it misses the plane, since boxes overlap
        // only under 1 apart in x, and after 40 frames at 0.08 a frame it is near y -5.2, inside
        // the bottom wall's box. Only 7 beats the stored 5.
        foreach (var (x, score, high) in new[] { (0, 3, 5), (5, 7, 7) })
        {
            Open("gamesence");
            gamemaneger.Instance.s = score;
            Monster(x, -2);
            Play(40);
            Assert.Equal("end", SceneManager.active);
            Assert.Equal(score, PlayerPrefs.GetInt("score", 0));
            Assert.Equal(high, PlayerPrefs.GetInt("high_score", 0));
        }
    }

    [Fact]
    public void EndScreenShowsSavedScores()
    {
        PlayerPrefs.SetInt("score", 4);
        PlayerPrefs.SetInt("high_score", 9);
        Open("end");
        Assert.Equal("Your score:4", Text("score"));
        Assert.Equal("High score:9", Text("high_score"));
    }

    [Fact]
    public void EachOpenClickAddsACanvasAtTheOrigin()
    {
        Open("menuscene");
        // Each click adds a new copy of the canvas template, placed at the origin.
        Program.Click("open");
        Program.Click("open");
        Assert.Equal(2, All("canvas").Length);
        Assert.All(All("canvas"), c => Assert.Equal(Vector2.zero, c.GetComponent<Transform>().position));
    }
}
