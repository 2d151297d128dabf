using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes as the program does and plays them with its commands.</summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play() => Console.SetOut(output);

    /// <summary>Everything printed so far.</summary>
    protected string Output => output.ToString();

    /// <summary>A fresh run: before sets what is saved, then the splash starts and scene loads.</summary>
    protected static void Begin(int scene = 0, Action before = null)
    {
        Scenes.Register();
        PlayerPositionManager.currentLevel = 0;
        GameManager.isShowingAnimation = ChallangeManager.isShowingAnimation = true;
        TimeManager.isTimerPaused = true;
        SocailManager.MODE_NAME = "myOffroad";
        ColorManager.SELECTED_COLOR = Color.white;
        TruckSwitchManager.SELECTED_TRUCK = 0;
        before?.Invoke();
        Load(0);
        Frames(1);
        if (scene > 0) Load(scene);
    }

    protected static void Load(int scene)
    {
        Application.LoadLevel(scene);
        Engine.EndFrame();
    }

    protected static void Frames(int count) => Engine.RunFor(count * Engine.FrameTime);

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Commands.Run(line);
    }

    protected static string Scene => Engine.LoadedSceneName;

    /// <summary>The live object of that name, active or not.</summary>
    protected static GameObject Obj(string name) => Engine.RootObjects.Select(r => Find(r, name)).FirstOrDefault(go => go != null);

    static GameObject Find(GameObject go, string name)
    {
        if (go.name == name) return go;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            var found = Find(go.transform.GetChild(i).gameObject, name);
            if (found != null) return found;
        }
        return null;
    }

    protected static bool Active(string name) => Obj(name) != null && Obj(name).activeInHierarchy;

    protected static string TextOf(string name) => Obj(name).GetComponent<Text>().text;

    protected static bool Open(string button) => Obj(button).GetComponent<Button>().interactable && Obj(button).transform.childCount == 1;

    protected static int Count(string text, string part) => text.Split('\n').Count(l => l.Contains(part));
}
