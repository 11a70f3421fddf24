// Stand-in for the Unity engine: the host's side. The host (the example, the tests) registers the scene
// builders and resources, feeds input, clicks buttons and runs the frames; this class keeps the scene and
// runs each frame in the engine's order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 1f / 30f;
        /// <summary>The host's scene builders, by name; the build index is the place in this list.</summary>
        public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        public static readonly List<string> log = new List<string>();
        public static event Action<string> SceneLoaded;
        public static string sceneName;
        public static bool quit;

        // Input, as the host holds it for the coming frames.
        public static Vector2? touch;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<string> buttons = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // What the last OnGUI drew, and the label the host clicked for the next one.
        public static readonly List<string> guiButtons = new List<string>();
        public static readonly List<string> guiLabels = new List<string>();
        internal static string guiClick;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int frameCount;
        internal static double time;
        internal static string pendingScene;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>A fresh engine: the scene unloaded, time and input cleared, stand-in devices as new.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) DestroyNow(g);
            objects.Clear(); destroyQueue.Clear(); scenes.Clear(); resources.Clear(); log.Clear();
            touching.Clear(); guiButtons.Clear(); guiLabels.Clear(); keysDown.Clear(); buttons.Clear(); axes.Clear();
            touch = null; guiClick = null; pendingScene = null; sceneName = null; quit = false;
            frameCount = 0; time = 0; Time.timeScale = 1;
            Network.Reset();
            BluetoothMultiplayerAndroid.Reset();
            WebCamTexture.devices = new WebCamDevice[0];
            WebCamTexture.playing.Clear();
        }

        /// <summary>The scene's objects that are not destroyed, active or not.</summary>
        public static List<GameObject> Objects() => objects.Where(g => !g.destroyed).ToList();

        internal static List<GameObject> Active() => objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

        /// <summary>An object outside the scene that Instantiate copies; its children become part of it.</summary>
        public static GameObject Prefab(string name, params Type[] types)
        {
            GameObject g = new GameObject(name, types);
            MakePrefab(g);
            return g;
        }

        internal static void MakePrefab(GameObject g)
        {
            g.prefab = true;
            objects.Remove(g);
            foreach (Transform child in g.transform.children) MakePrefab(child.gameObject);
        }

        /// <summary>Loads a scene at once, as at the start of the game.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject g in objects.ToList()) DestroyNow(g);
            objects.Clear();
            touching.Clear();
            guiButtons.Clear();
            guiLabels.Clear();
            sceneName = name;
            scenes.First(s => s.Key == name).Value();
            SceneLoaded?.Invoke(name);
        }

        /// <summary>Runs whole frames for that much unscaled time, one frame at the least.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / frameTime));
            for (int i = 0; i < frames && !quit; i++) Frame();
        }

        /// <summary>
        /// Clicks the active UI button of that name (nothing happens when it is not interactable), else
        /// the OnGUI button of that label in the next frame. False when there is neither.
        /// </summary>
        public static bool Click(string name)
        {
            Button button = Active().Where(g => g.name == name).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
            if (button != null)
            {
                if (button.interactable) Report(() => button.onClick.Invoke(), name);
                return true;
            }
            if (!guiButtons.Contains(name)) return false;
            guiClick = name;
            return true;
        }

        public static void Frame()
        {
            frameCount++;
            time += frameTime * Time.timeScale;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started || !b.enabled || b.createdFrame >= frameCount) continue;
                b.started = true;
                Send(b, "Start");
            }
            Physics();
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled) Send(b, "Update");
            foreach (MonoBehaviour b in Behaviours())
                foreach (Coroutine c in b.coroutines.ToList())
                {
                    if (c.done) b.coroutines.Remove(c);
                    else if (frameCount > c.yieldFrame && time >= c.resumeAt - 1e-6) Step(c);
                }
            guiButtons.Clear();
            guiLabels.Clear();
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled) Send(b, "OnGUI");
            guiClick = null;
            foreach (Object o in destroyQueue.ToList())
                if (o is GameObject g) DestroyNow(g);
            destroyQueue.Clear();
            keysDown.Clear();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        static List<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static bool Doomed(GameObject g) => g.destroyed || destroyQueue.Contains(g) || (g.transform.parent != null && Doomed(g.transform.parent.gameObject));

        /// <summary>Rigidbodies fall with drag; colliders that start or stop overlapping send trigger messages.</summary>
        static void Physics()
        {
            float dt = Time.deltaTime;
            foreach (Rigidbody body in Active().Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null))
            {
                body.velocity = (body.velocity + new Vector3(0, -9.81f, 0) * dt) / (1 + body.drag * dt);
                body.transform.position = body.transform.position + body.velocity * dt;
            }
            List<Collider> colliders = Active().Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Overlap(colliders[i], colliders[j])) now.Add((colliders[i], colliders[j]));
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Trigger(pair, "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Trigger(pair, "OnTriggerExit");
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y && Math.Abs(d.z) * 2 < a.size.z + b.size.z;
        }

        /// <summary>Sent to the scripts on both objects; an object already being destroyed gets no more.</summary>
        static void Trigger((Collider, Collider) pair, string message)
        {
            foreach (var (self, other) in new[] { (pair.Item1, pair.Item2), (pair.Item2, pair.Item1) })
                foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (!Doomed(self.gameObject) && !Doomed(other.gameObject)) Send(b, message, other);
        }

        /// <summary>Every script of the active objects gets the message, as the engine's network messages.</summary>
        internal static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours()) Send(b, message, args);
        }

        /// <summary>Calls the named method of that script, public or not, when it has one.</summary>
        internal static void Send(Component target, string message, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), message, args.Length) ?? FindMethod(target.GetType(), message, 0);
            if (m == null) return;
            Report(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : args), target.GetType().Name + "." + message);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        /// <summary>A script's exception is logged, as the engine does, and the frame goes on.</summary>
        static void Report(Action action, string where)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + where + ")");
            }
        }

        internal static void Step(Coroutine c)
        {
            bool more = false;
            Report(() => more = c.routine.MoveNext(), c.owner.GetType().Name + " coroutine");
            c.done = !more;
            c.yieldFrame = frameCount;
            c.resumeAt = more && c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
        }

        internal static void Awake(Component c)
        {
            if (c is not MonoBehaviour || c.awoken) return;
            c.awoken = true;
            Send(c, "Awake");
        }

        internal static void AwakeAll(GameObject g)
        {
            if (g.prefab || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToList()) Awake(c);
            foreach (Transform child in g.transform.children.ToList()) AwakeAll(child.gameObject);
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
            g.destroyed = true;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>()) Send(b, "OnDestroy");
            objects.Remove(g);
        }

        /// <summary>
        /// Copies a GameObject with its children and components; fields keep their values, and those that
        /// point inside the copied object point at the copy. Gives back the copy of what was passed.
        /// </summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, copies, null);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = rotation ?? source.transform.rotation;
            foreach (var pair in copies.Where(p => p.Key is Component && p.Key is not Transform))
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsPublic || t.Assembly == typeof(Engine).Assembly)
                            f.SetValue(pair.Value, CopyValue(f.GetValue(pair.Key), copies));
            AwakeAll(copy);
            return copies[original];
        }

        static object CopyValue(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o) return copies.TryGetValue(o, out Object c) ? c : o;
            if (value is not Array array) return value;
            Array result = (Array)array.Clone();
            for (int i = 0; i < result.Length; i++) result.SetValue(CopyValue(array.GetValue(i), copies), i);
            return result;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> copies, Transform parent)
        {
            GameObject g = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            g.tag = source.tag;
            g.active = source.active;
            copies[source] = g;
            copies[source.transform] = g.transform;
            g.transform.parent = parent;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            if (g.transform is RectTransform rect) rect.anchoredPosition = ((RectTransform)source.transform).anchoredPosition;
            foreach (Component c in source.components.Skip(1))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = g;
                n.createdFrame = frameCount;
                g.components.Add(n);
                copies[c] = n;
            }
            foreach (Transform child in source.transform.children.ToList()) CloneTree(child.gameObject, copies, g.transform);
            return g;
        }
    }
}
