using System;
using System.IO;
using System.Linq;
using GlobalNameSpace;
using UnityEngine;

// The scripts share one MySingleton and one engine, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game on the engine stand-in as a player would.</summary>
static class Play
{
    public static MySingleton Game => MySingleton.Instance;

    /// <summary>A new engine and shared state, with a save folder of the test's own.</summary>
    public static string Fresh()
    {
        Host.Reset();
        Console.SetError(TextWriter.Null);
        Restart();
        Application.dataPath = AppContext.BaseDirectory;
        Application.persistentDataPath = Directory.CreateTempSubdirectory("save").FullName;
        return Path.Combine(Application.persistentDataPath, "UserData.xml");
    }

    /// <summary>Leaves a save as an earlier run would, then forgets the shared state, as a restart does.</summary>
    public static void Saved(Action<MySingleton> earlierRun)
    {
        earlierRun(Game);
        _GameSaveLoad_Handler.Instance.mySaveToXML();
        Restart();
    }

    /// <summary>Forgets the shared state, as a restart of the game does; the save stays.</summary>
    public static void Restart() => MySingleton.Instance = (MySingleton)Activator.CreateInstance(typeof(MySingleton), true);

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame();
    }

    /// <summary>The text the last frame showed that starts so, or null.</summary>
    public static string Shown(string start) => Host.Drawn.FirstOrDefault(item => item.text.StartsWith(start))?.text;

    /// <summary>A GUI mouse down or up on the button that the last frame showed, then a frame.</summary>
    public static void Mouse(EventType type, string button)
    {
        Rect rect = Host.Drawn.Single(item => item.kind == "button" && item.text == button).rect;
        Host.Mouse(type, new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2));
        Host.Frame();
    }

    /// <summary>Presses and releases the button, then runs a frame that shows the result.</summary>
    public static void Click(string button)
    {
        Mouse(EventType.MouseDown, button);
        Mouse(EventType.MouseUp, button);
        Host.Frame();
    }

    /// <summary>A click on a scene object, as the host delivers the mouse messages.</summary>
    public static void Click(GameObject target)
    {
        target.SendMessage("OnMouseDown");
        target.SendMessage("OnMouseUp");
    }
}
