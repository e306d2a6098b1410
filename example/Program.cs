// The engine's part of the host: lays out the four scenes in code and plays them from typed input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Registers four scene builders with SceneManager and plays them from standard input, printing
/// every object after each command.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Builders must be registered first. LoadScene only records the name, and the following
        // Engine.Frame clears the scene, runs the builder and gives each script its Start and
        // first Update.
        Scenes();
        SceneManager.LoadScene("menuscene");
        Engine.Frame();
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Every word that names a KeyCode is held for this command and every other key is
            // released. So "3 Space LeftArrow" holds both keys for three frames, while a click
            // line leaves no key held.
            Input.held = Enum.GetValues<KeyCode>().Where(k => words.Contains(k.ToString())).ToHashSet();
            if (words.Length == 2 && words[0] == "click")
            {
                Click(words[1]);
            }
            else
            {
                // A leading number gives the frame count, otherwise one frame runs; "0" or a
                // negative count runs no frame but still prints.
                for (int i = int.TryParse(words.FirstOrDefault(), out var n) ? n : 1; i > 0; i--)
                {
                    Engine.Frame();
                }
            }
            Show();
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.active);
        foreach (var o in Engine.scene)
        {
            var p = o.GetComponent<Transform>().position;
            var text = o.GetComponent<Text>();
            Console.WriteLine($"  {o.name} ({p.x:0.00}, {p.y:0.00})" + (text == null ? "" : $" \"{text.text}\""));
        }
    }

    public static void Click(string name)
    {
        // Only the first object with that name is clicked. A missing name or an object without a
        // Button does nothing, yet one frame still runs, so a scene load that the click asked for
        // takes effect.
        Engine.scene.FirstOrDefault(o => o.name == name)?.GetComponent<Button>()?.onClick.Invoke();
        Engine.Frame();
    }

    public static void Scenes()
    {
        // The monster and bullet templates are never added to Engine.scene, so they get no Start,
        // Update or collisions; only copies made by Object.Instantiate play.
        var monster = new GameObject("monster", "monster");
        monster.AddComponent<enemycontrol>();
        monster.AddComponent<Collider2D>();
        var bullet = new GameObject("bullet", "bullet");
        bullet.AddComponent<bulletcontrol>();
        bullet.AddComponent<Collider2D>().size = new(0.2f, 0.5f);
        // Each builder runs after Engine.scene is cleared, so a scene is rebuilt on every load,
        // while the two templates above stay shared between loads.
        SceneManager.scenes["menuscene"] = () =>
        {
            var menu = Make("menu").AddComponent<sceneManager>();
            Button("start", menu.startfunction);
            Button("help", menu.helpfunction);
            var open = Make("open");
            open.AddComponent<Button>();
            open.AddComponent<InstantiateCanvasOnClick>().canvasPrefab = new GameObject("canvas");
        };
        SceneManager.scenes["gamesence"] = () =>
        {
            var manager = Make("manager");
            manager.AddComponent<AudioSource>();
            var game = manager.AddComponent<gamemaneger>();
            game.tt = Make("score").AddComponent<Text>();
            game.Monster = monster;
            var plane = Make("plane", -4, "jet");
            var control = plane.AddComponent<planecontrol>();
            control.bullet = bullet;
            plane.AddComponent<Collider2D>();
            // Walls are 20 wide and 1 tall, so the top wall's box spans y 7.5 to 8.5 and the
            // bottom one -6.5 to -5.5.
            Wall("top", 8);
            Wall("bottom", -6);
            Button("left", control.ButtonFunction);
            Button("fire", control.Fire);
            Button("menu", game.ChangeTomenuscence);
        };
        SceneManager.scenes["How_to_play"] = () =>
        {
            var demo = Make("demo").AddComponent<How_to_play_control>();
            demo.Monster = monster;
            Button("back", demo.back_menu);
        };
        SceneManager.scenes["end"] = () =>
        {
            var end = Make("end").AddComponent<endmanager>();
            end.score = Make("score").AddComponent<Text>();
            end.high_score = Make("high_score").AddComponent<Text>();
            Button("back", end.back_to_menu);
        };
    }

    static GameObject Make(string name, float y = 0, string tag = "")
    {
        // Unlike the templates, every object made here joins the current scene at once, at x 0.
        var o = new GameObject(name, tag);
        o.GetComponent<Transform>().position = new(0, y);
        Engine.scene.Add(o);
        return o;
    }

    static void Button(string name, Action click) => Make(name).AddComponent<Button>().onClick.AddListener(click);

    static void Wall(string name, float y)
    {
        var wall = Make(name, y);
        wall.AddComponent<collider>();
        wall.AddComponent<Collider2D>().size = new(20, 1);
    }
}
