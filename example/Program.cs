// The host: what Unity's player would do for this game. It builds the main scene and the level
// scene (the objects the scenes hold for their inspector settings and handlers), starts the
// engine stand-in, and hands standard input to the player console.
using System;
using System.Reflection;
using Pathfinding;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GameHost
{
    /// <summary>
    /// Starts the game with its saves in dataDir and runs the first seconds (the level scene
    /// loads in the background).
    /// </summary>
    public static void Start(string dataDir)
    {
        EngineLoop.Boot(dataDir);
        SceneManager.AddScene("Main", BuildMain);
        SceneManager.AddScene("LevelGameScene", BuildLevel);
        PlayerConsole.UiRoot = () => UnityEngine.Object.FindObjectOfType<UIManager>()?.transform;
        SceneManager.Build("Main");
        EngineLoop.Run(4f);
    }

    private static GameObject Make(string name, Vector3 position, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.position = position;
        foreach (Type type in components)
        {
            go.AddComponent(type);
        }
        return go;
    }

    /// <summary>
    /// The main scene: the start script, the app and SDK objects, and the effect settings.
    /// </summary>
    private static void BuildMain()
    {
        GameObject app = Make("AppStart", Vector3.zero, typeof(AppStart));
        GameObject uiCamera = Make("UICarmera", Vector3.zero, typeof(Camera));
        uiCamera.transform.SetParent(app.transform);
        app.GetComponent<AppStart>().UICarmera = uiCamera;
        app.SetActive(true);

        Make("SDKManager", Vector3.zero, typeof(SDKManager)).SetActive(true);
        Make("GamePauseManager", Vector3.zero, typeof(GamePauseManager)).SetActive(true);
        GameObject manage = Make("ManageManager", Vector3.zero, typeof(ManageManager));
        manage.GetComponent<ManageManager>().time = 300;
        manage.SetActive(true);

        GameObject curves = Make("AnimationCurveManager", Vector3.zero, typeof(AnimationCurveManager));
        AnimationCurveManager curveManager = curves.GetComponent<AnimationCurveManager>();
        curveManager.goidCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(25, 1.5f), new Keyframe(50, 0));
        curveManager.goidMoveCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        curveManager.EndTrs = Make("GoldIcon", new Vector3(-2.5f, 4.5f, 0)).transform;
        curveManager.EndTrs.gameObject.SetActive(true);
        curves.SetActive(true);

        Make("StartGame", Vector3.zero, typeof(StartGame)).SetActive(true);

        // The main scene's objects stay across scene loads (R reloads the level scene alone).
        foreach (string name in new[] { "AppStart", "SDKManager", "GamePauseManager", "ManageManager", "AnimationCurveManager", "GoldIcon", "StartGame" })
        {
            UnityEngine.Object.DontDestroyOnLoad(GameObject.Find(name));
        }
    }

    /// <summary>
    /// The level scene: a draggable camera that reloads the scene on R, and an agent walking to
    /// its target.
    /// </summary>
    private static void BuildLevel()
    {
        GameObject camera = Make("Main Camera", new Vector3(0, 0, -5), typeof(Camera), typeof(SceneDrag), typeof(ReloadSceneOnKeyDown));
        typeof(SceneDrag).GetField("eyeCamera", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(camera.GetComponent<SceneDrag>(), camera.GetComponent<Camera>());
        camera.SetActive(true);

        GameObject target = Make("Target", new Vector3(8, 0, 6));
        target.SetActive(true);
        GameObject agent = Make("Agent", Vector3.zero, typeof(Seeker), typeof(MoveTest));
        agent.GetComponent<MoveTest>().targetPosition = target.transform;
        agent.SetActive(true);
    }

    public static int Main(string[] args)
    {
        string dataDir = "data";
        for (int i = 0; i < args.Length - 1; i++)
        {
            if (args[i] == "--data")
            {
                dataDir = args[i + 1];
            }
        }
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Start(dataDir);
        PlayerConsole.Run(Console.In);
        return 0;
    }
}
