using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes as a player would: one fresh engine and data folder a test.</summary>
static class Play
{
    /// <summary>A new run of the game: a fresh engine, the game's statics as at start, the same saved data.</summary>
    public static void NewRun(string scene)
    {
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        Buttonsetting.releasedLevelStatic = 1;
        Scenes.Register();
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>A new run on a device with no saved data.</summary>
    public static void Open(string scene)
    {
        string folder = Path.Combine(Path.GetTempPath(), "mathshooter-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        NewRun(scene);
    }

    /// <summary>A small scene of the test's own, with only a camera, as a scene designer would start one.</summary>
    public static void Empty()
    {
        Open("Main_menu");
        Engine.scenes.Add(new KeyValuePair<string, Action>("Test", () => new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera"));
        Engine.LoadScene("Test");
    }

    /// <summary>Clicks, runs the frame, and gives a newly loaded scene its first frame.</summary>
    public static void Click(string name)
    {
        string scene = Engine.sceneName;
        Assert.True(Engine.Click(name), "no button " + name);
        Engine.Frame();
        if (Engine.sceneName != scene) Engine.Frame();
    }

    public static void Touch(float x, float y, float seconds = 0)
    {
        Engine.touch = new Vector2(x, y);
        Engine.Run(seconds);
        Engine.touch = null;
    }

    public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

    public static List<T> All<T>() where T : Component =>
        Engine.Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();

    public static string Text(string name) => Find(name).GetComponent<Text>().text;

    /// <summary>The level's controller, whichever script it is; its fields are read by name.</summary>
    public static dynamic Controller() => Find("GameController").GetComponent<MonoBehaviour>();

    /// <summary>The falling targets that have started, lowest first.</summary>
    public static List<GameObject> Targets() => Engine.Objects()
        .Where(g => g.name.StartsWith("enemy") && g.GetComponent<MonoBehaviour>() != null && ((dynamic)g.GetComponent<MonoBehaviour>()).penanda != null)
        .OrderBy(g => g.transform.position.y).ToList();

    public static string Number(GameObject target) => ((dynamic)target.GetComponent<MonoBehaviour>()).penanda;

    /// <summary>Runs frames until the condition holds, at most that many seconds of frames.</summary>
    public static void Until(Func<bool> condition, float seconds = 60)
    {
        for (int i = 0; i < seconds * 30 && !condition(); i++) Engine.Frame();
        Assert.True(condition(), "did not happen in " + seconds + " s");
    }

    /// <summary>Shoots three wrong targets and waits for the end panel.</summary>
    public static void LoseRound()
    {
        Until(() => Targets().Count == 5);
        foreach (GameObject wrong in Targets().Where(t => Number(t) != Controller().Trueopsi.ToString()).Take(3).ToList()) Shoot(wrong);
        Until(() => Find("Next") != null, 30);
    }

    /// <summary>Moves the player under the target with touches on either half, then fires from the middle.</summary>
    public static void Shoot(GameObject target)
    {
        Transform player = Find("Player").transform;
        for (int i = 0; i < 300 && Math.Abs(player.position.x - target.transform.position.x) > 0.2f; i++)
            Touch(player.position.x > target.transform.position.x ? 100 : 1000, 1000);
        Touch(540, 100);
        Until(() => !Engine.Objects().Contains(target), 5);
    }
}
