// Stand-in for the Unity engine: UI parts and scene loading, plain and written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) => listeners.Add(call);
        public void Invoke() { foreach (Action call in listeners.ToList()) call(); }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }

    public class RawImage : Behaviour { }

    /// <summary>The host wires onClick and clicks it through Engine.Click.</summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame; an unknown name logs an error and loads nothing.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (Engine.scenes.Any(s => s.Key == sceneName)) Engine.pendingScene = sceneName;
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not in the build.");
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (sceneBuildIndex >= 0 && sceneBuildIndex < Engine.scenes.Count) Engine.pendingScene = Engine.scenes[sceneBuildIndex].Key;
            else Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded: it is not in the build.");
        }
    }
}
