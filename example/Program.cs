// The engine's part for the game's scripts, on the engine's stand-in in stubs/UnityEngine: it runs the
// BeforeSceneLoad methods, creates each scene's objects as the scene and the Inspector would set them,
// runs one frame of 0.1 s for each line of standard input and prints a summary at its end.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 0.1f;

    /// <summary>
    /// The scenes loaded through SceneManager, in order.
    /// </summary>
    public static readonly List<string> Loaded = new List<string>();

    static LotteryController lotteryController;
    static StageMove stageMove;
    static ObstacleCamera obstacleCamera;

    /// <summary>
    /// Input lines: move X Y, click X Y (pixels, origin at the bottom left), press NAME, wait S.
    /// </summary>
    static void Main(string[] args)
    {
        Boot(args[0]);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Step(line);
        }
        Console.WriteLine(Summary(args[0]));
    }

    /// <summary>
    /// Empties the world, runs the BeforeSceneLoad methods, then creates the first scene directly.
    /// </summary>
    public static void Boot(string scene)
    {
        Host.Reset();
        Loaded.Clear();
        SceneManager.sceneLoaded += (loaded, mode) =>
        {
            Loaded.Add(loaded.name);
            Build(loaded.name);
        };
        BeforeSceneLoad();
        Build(scene);
    }

    public static void BeforeSceneLoad()
    {
        foreach (Type type in typeof(ManagerSceneAutoLoader).Assembly.GetTypes())
        {
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()?.loadType == RuntimeInitializeLoadType.BeforeSceneLoad)
                {
                    method.Invoke(null, null);
                }
            }
        }
    }

    /// <summary>
    /// One input line: a frame, or for wait as many idle frames as fill S seconds.
    /// </summary>
    public static void Step(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        switch (words.Length == 0 ? "" : words[0])
        {
            case "":
                return;
            case "move":
                Host.SetPointer(Number(words[1]), Number(words[2]));
                break;
            case "click":
                Host.SetPointer(Number(words[1]), Number(words[2]));
                Host.PressButton();
                break;
            case "press":
                GameObject.Find(words[1]).GetComponent<Button>().onClick.Invoke();
                break;
            case "wait":
                frames = (int)Math.Round(Number(words[1]) / Frame);
                break;
            default:
                throw new ArgumentException("unknown input: " + line);
        }
        for (int i = 0; i < frames; i++)
        {
            Host.RunFrame(Frame);
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static string Summary(string scene)
    {
        List<string> lines = new List<string>();
        if (scene == "lottery")
        {
            Transform ladder = lotteryController.transform;
            for (int i = 0; i < ladder.childCount; i++)
            {
                Transform child = ladder.GetChild(i);
                Renderer renderer = child.GetComponent<Renderer>();
                string shown = renderer == null ? "" : renderer.enabled ? " shown" : " hidden";
                lines.Add(FormattableString.Invariant($"{child.gameObject.name} at {child.position} z {child.eulerAngles.z:0.#} scale {child.localScale}{shown}"));
            }
            lines.Add("answer: " + lotteryController.GetAnser());
        }
        else
        {
            lines.Add(FormattableString.Invariant($"time {Time.time:0.00}s"));
            lines.Add(FormattableString.Invariant($"Stage z {stageMove.transform.position.z:0.00} StartSpeed {stageMove.StartSpeed}{(stageMove == null ? " (unloaded)" : "")}"));
            lines.Add($"POPCount {stageMove.POPCount} ObstacleGaze {stageMove.ObstacleGaze}");
            lines.Add($"camera rotation {obstacleCamera.transform.eulerAngles}");
            lines.Add("scenes loaded: " + string.Join(", ", Loaded));
        }
        return string.Join(Environment.NewLine, lines);
    }

    static void Build(string scene)
    {
        switch (scene)
        {
            case "ManagerScene":
                ManagerScene();
                break;
            case "lottery":
                Lottery();
                break;
            case "stage":
                Stage();
                break;
            case "Result":
                ResultScreen();
                break;
        }
    }

    /// <summary>
    /// The managers, each on its own object, with blank placeholder clips.
    /// </summary>
    static void ManagerScene()
    {
        GameObject audioObject = new GameObject("AudioManager");
        AudioManager audioManager = audioObject.AddComponent<AudioManager>();
        audioManager.SE = new[] { new AudioClip { name = "start" }, new AudioClip { name = "kansei" }, new AudioClip { name = "Goal_SE" } };
        audioManager.BGM = new[] { new AudioClip { name = "stage" } };
        audioManager.BGMSource = audioObject.AddComponent<AudioSource>();
        audioManager.SESource = audioObject.AddComponent<AudioSource>();
        new GameObject("FadeManager").AddComponent<FadeManager>();
        new GameObject("ScoreManager").AddComponent<ScoreManager>();
    }

    /// <summary>
    /// The ladder lottery; its prefabs are blank placeholders but for the cursor and the bar.
    /// </summary>
    static void Lottery()
    {
        GameObject sphere = new GameObject("Sphere");
        sphere.AddComponent<SphereController>();
        sphere.AddComponent<Renderer>();
        GameObject board = new GameObject("Controller");
        board.AddComponent<SpriteRenderer>();
        GameObject kuzi = new GameObject("Kuzi");
        kuzi.AddComponent<KuziController>();

        GameObject ladder = new GameObject("Lottery");
        lotteryController = ladder.AddComponent<LotteryController>();
        lotteryController.Sphere = sphere;
        LotteryGenerator generator = ladder.AddComponent<LotteryGenerator>();
        generator.Controller = board;
        generator.Kuzi = kuzi;
        generator.Brein = new GameObject("Brein");
        generator.hand = new GameObject("hand");
        generator.leg = new GameObject("leg");
        generator.head = new GameObject("head");
        generator.hazure = new GameObject("hazure");
        generator.sphere = new GameObject("sphere");
    }

    /// <summary>
    /// The course with two markers, an obstacle and the goal, the player, the camera and the stage's audio.
    /// </summary>
    static void Stage()
    {
        GameObject stage = new GameObject("Stage");
        stageMove = stage.AddComponent<StageMove>();
        stageMove.StartSpeed = 5;
        Part("Marker", "ObstacleCount", stage.transform, new Vector3(0, 0, 10));
        Part("Marker", "ObstacleCount", stage.transform, new Vector3(0, 0, 20));
        GameObject holder = new GameObject("Obstacles");
        holder.transform.parent = stage.transform;
        Part("Obstacle", "Untagged", holder.transform, new Vector3(0.5f, 0, 30)).AddComponent<Obstacle>();
        Part("Goal", "Goal", stage.transform, new Vector3(0, 0, 40));

        GameObject player = Part("Player", "Player", null, new Vector3(0, 0, 0));
        player.AddComponent<GameClear>().stageMove = stageMove;
        player.AddComponent<ObstacleCount>().stageMove = stageMove;
        GameObject mainCamera = Part("Main Camera", "MainCamera", null, new Vector3(0, 0, -5));
        // The camera's trigger reaches ahead of it, so that an obstacle enters it before it passes.
        mainCamera.transform.localScale = new Vector3(4, 4, 4);
        obstacleCamera = mainCamera.AddComponent<ObstacleCamera>();
        obstacleCamera.obstacle = holder;
        obstacleCamera.stageMove = stageMove;
        new GameObject("Audio").AddComponent<MainAudioSetting>();
    }

    /// <summary>
    /// An object with a Collider at that local position.
    /// </summary>
    static GameObject Part(string name, string tag, Transform parent, Vector3 position)
    {
        GameObject part = new GameObject(name) { tag = tag };
        part.AddComponent<Collider>();
        part.transform.parent = parent;
        part.transform.localPosition = position;
        return part;
    }

    /// <summary>
    /// The Result screen: a button for each Result, whose onClick calls its ResultButton.Scene().
    /// </summary>
    static void ResultScreen()
    {
        foreach (Result result in new[] { Result.title, Result.stageSelect })
        {
            GameObject button = new GameObject(result.ToString());
            ResultButton resultButton = button.AddComponent<ResultButton>();
            resultButton.result = result;
            button.AddComponent<Button>().onClick.AddListener(resultButton.Scene);
        }
    }
}
