// Does Unity's part for this game: builds scene "Main" in code, plays it from the keys typed on standard input,
// one command a line, and prints what the player would see.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Play
{
    static string hint = string.Empty, label, restart = "hidden";

    public static void Main()
    {
        Load();
        for (string line; (line = Console.ReadLine()) != null;) Do(line);
    }

    public static void Load()
    {
        SceneManager.scenes["Main"] = BuildMain;
        SceneManager.LoadScene("Main");
        Run(Time.deltaTime); // the scene's first frame, before anything can be clicked
    }

    // right 2, left 0.5, jump 0.3, right jump 1, wait 3; touch right|left|jump 2; click music|restart
    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var keys = words.SkipLast(1).ToList();
        float seconds = 0;
        var timed = words.Length > 1 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
        var player = GameObject.Find("Player").GetComponent<PlayerController>();
        if (words is ["click", "music"]) GameObject.Find("MusicButton").GetComponent<musicScript>().musicButton();
        else if (words is ["click", "restart"] && GameObject.Find("RestartButton") != null)
        {
            player.Restart();
            Run(Time.deltaTime);
        }
        else if (timed && words is ["touch", "right" or "left" or "jump", _])
        {
            (words[1] == "right" ? player.MoveRight : words[1] == "left" ? player.MoveLeft : (Action)player.JumpTouched)();
            Run(seconds);
            (words[1] == "jump" ? player.JumpDropped : (Action)player.StayStill)();
        }
        else if (timed && keys.All(key => key is "right" or "left" or "jump" or "wait"))
        {
            Input.axes["Horizontal"] = (keys.Contains("right") ? 1 : 0) - (keys.Contains("left") ? 1 : 0);
            if (keys.Contains("jump")) Input.buttons.Add("Jump");
            Run(seconds);
            Input.axes.Clear();
            Input.buttons.Clear();
        }
        else
        {
            Console.WriteLine($"can't do: {line}");
            return;
        }
        Report();
        Console.WriteLine($"[{Time.time:F2}] player at {GameObject.Find("Player").transform.position}, camera at {GameObject.Find("Main Camera").transform.position}");
    }

    static void Run(float seconds)
    {
        for (var frames = MathF.Round(seconds / Time.deltaTime); frames > 0; frames--)
        {
            Engine.Frame();
            Report();
        }
    }

    static void Report()
    {
        Show(ref hint, "hint", GameObject.Find("HintText").GetComponent<Text>().text);
        Show(ref label, "music button", GameObject.Find("MusicButton").GetComponent<Text>().text);
        Show(ref restart, "restart button", GameObject.Find("RestartButton") != null ? "shown" : "hidden");
    }

    static void Show(ref string shown, string what, string now)
    {
        if (now != shown) Console.WriteLine($"[{Time.time:F2}] {what}: {now}");
        shown = now;
    }

    static GameObject Box(string name, float x, float y, float width, float height, string tag = "Untagged", bool trigger = false)
    {
        var box = new GameObject(name) { tag = tag };
        box.transform.position = new Vector3(x, y, 0);
        var collider = box.AddComponent<Collider>();
        collider.size = new Vector3(width, height, 3);
        collider.isTrigger = trigger;
        return box;
    }

    // Scene "Main": plain boxes along x, in the order of the story. The ground's top is at y = 0, the arena's at -2.
    static void BuildMain()
    {
        var hintText = new GameObject("HintText").AddComponent<Text>();
        var music = new GameObject("MusicButton").AddComponent<musicScript>();
        music.musicS = music.gameObject.AddComponent<AudioSource>();
        music.buttonText = music.gameObject.AddComponent<Text>();

        var player = Box("Player", 0, 1, 1, 1, "Player");
        player.AddComponent<Rigidbody>();
        var controller = player.AddComponent<PlayerController>();
        controller.speed = 10;
        controller.jumpHeight = 40;
        controller.mathBoundary = new MathewBoundary { xMin = 50.5f, xMax = 61 };
        controller.RestartButt = new GameObject("RestartButton");
        controller.RestartButt.SetActive(false);
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 4, -12);
        camera.AddComponent<CameraMover>().player = player.transform;

        Box("Ground", -2, -5, 16, 10, "Platform"); // x from -10 to 6, then the pit
        Box("Ground", 29, -5, 42, 10, "Platform"); // x from 8 to 50
        Box("Arena", 63, -7, 26, 10, "Platform"); // x from 50 to 76
        Box("Ledge", 28, 1.25f, 3, 2.5f, "Platform");
        Box("CubeOfDeath", 42, 0.5f, 1, 1, "CubeOfDeath");

        var pickup = Box("Hint", 3, 1, 1, 1, trigger: true).AddComponent<hintController>();
        pickup.HintText = hintText;
        pickup.displayedText = "Hold right to walk, jump to jump. Lada lives past the pit.";

        var lada = Box("LadaHouse", 11, 2, 4, 4, trigger: true).AddComponent<WeedHouseScript>();
        lada.HintText = hintText;
        lada.player = controller;
        lada.block = Box("Block", 35, 4, 1, 8);
        lada.block.AddComponent<blockTextScript>().Hinttext = hintText;

        var mechyr = Box("Mechyr", 23, 2, 2, 4, trigger: true).AddComponent<MechyrScript>();
        mechyr.HintText = hintText;
        mechyr.player = controller;
        var coin = Box("Coin", 28, 3.2f, 1, 1, trigger: true);
        coin.AddComponent<coinController>().player = controller;
        new GameObject("CoinFace").transform.parent = coin.transform;

        var flower = Box("Flower", 38, 1, 1, 2, trigger: true).AddComponent<FlowerTrigger>();
        flower.player = controller;
        flower.tree = new GameObject("Tree");
        Box("BeforeMathCheckpoint", 46, 2, 1, 4, trigger: true).AddComponent<BeforeMathCheckpoint>().player = controller;

        var mathew = Box("TriggerMat", 56, 0.5f, 12, 6, trigger: true).AddComponent<MathewScript>();
        mathew.player = controller;
        mathew.hinttext = hintText;
        mathew.pew = new GameObject("Pew").AddComponent<AudioSource>();
        mathew.sphere = Box("Mathew", 66, -1.5f, 1, 1, "Mathew");
        mathew.sphere.AddComponent<Rigidbody>().useGravity = false;
        mathew.shot = Box("Shot", 0, 0, 0.5f, 0.5f);
        mathew.shot.AddComponent<Rigidbody>().useGravity = false;
        mathew.shot.AddComponent<shotMover>().speed = 8;
        Engine.objects.Remove(mathew.shot); // a prefab: out of the world until Instantiate clones it

        var church = Box("Church", 72, 1, 3, 6, trigger: true).AddComponent<ChurchScript>();
        church.hinttext = hintText;
        church.player = controller;
    }
}
