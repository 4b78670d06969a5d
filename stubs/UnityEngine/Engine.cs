// Stand-in for the Unity engine (UnityEngine): the player loop and the scene. Unity itself is the
// host that runs the scripts; here the host (example, tests) builds the scene's objects and calls
// Engine.Frame, which runs one frame as Unity does: Start before a behaviour's first update, then
// FixedUpdate, Update and the coroutines, with Time.deltaTime = Time.fixedDeltaTime * timeScale.
// No physics is simulated.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static double now;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Called by Application.LoadLevel with the scene's name, after the old scene is cleared.</summary>
        public static Action<string> SceneBuilder;

        /// <summary>Clears the scene, the saved prefs, input, time and the ad services: a fresh start of the player.</summary>
        public static void Reset()
        {
            UnloadScene();
            SceneManagement.SceneManager.active = "";
            SceneBuilder = null;
            PlayerPrefs.DeleteAll();
            Input.Reset();
            Application.Reset();
            Advertisements.Advertisement.ReadyForTest(null);
            GoogleMobileAds.Api.RewardBasedVideoAd.Instance = new GoogleMobileAds.Api.RewardBasedVideoAd();
            Time.timeScale = 1f;
            Time.frameCount = 0;
            now = 0;
        }

        /// <summary>A GameObject outside the scene, as a prefab asset is: only its copies run.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject g = new GameObject(name);
            g.isAsset = true;
            return g;
        }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            // Each frame lasts exactly fixedDeltaTime of scaled time here. In Unity, deltaTime is
            // the measured length of the frame times timeScale.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            now += Time.deltaTime;

            bool startedAny = true;
            while (startedAny)
            {
                startedAny = false;
                foreach (MonoBehaviour mb in Behaviours())
                    if (Running(mb) && !mb.started)
                    {
                        mb.started = true;
                        Call(mb, "Start", null);
                        startedAny = true;
                    }
            }
            // FixedUpdate runs exactly once per frame here, while Unity may run it zero or several
            // times in a frame to keep its fixed step. LateUpdate is never sent here, though Unity
            // sends it after Update.
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour mb in Behaviours())
                    if (Running(mb) && mb.started)
                        Call(mb, message, null);

            foreach (MonoBehaviour mb in Behaviours())
            {
                foreach (Coroutine co in mb.coroutines.ToArray())
                    if (mb.coroutines.Contains(co) && mb.gameObject.activeInHierarchy && !mb.destroyed
                        && Time.frameCount >= co.resumeFrame && now >= co.resumeAt - 1e-6)
                        Step(co);
                mb.coroutines.RemoveAll(c => c.done);
            }
            Input.EndFrame();
        }

        /// <summary>Runs frames for the given seconds of game time at timeScale 1.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Time.fixedDeltaTime);
            for (int i = 0; i < frames; i++)
                Frame();
        }

        static MonoBehaviour[] Behaviours()
        {
            return ActiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
        }

        static bool Running(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        internal static GameObject[] ActiveObjects()
        {
            return objects.Where(g => g.activeInHierarchy).ToArray();
        }

        internal static void Step(Coroutine co)
        {
            if (!co.routine.MoveNext())
            {
                co.done = true;
                return;
            }
            co.resumeFrame = Time.frameCount + 1;
            // Only WaitForSeconds holds a coroutine past the next frame. Yielding a Coroutine
            // resumes the caller one frame later here, while Unity waits until that coroutine has
            // finished.
            co.resumeAt = co.routine.Current is WaitForSeconds w ? now + w.seconds : 0;
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        /// <summary>Calls a message method by name, as Unity does, whatever its access.</summary>
        internal static void Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 1);
            object[] args = new[] { arg };
            if (m == null)
            {
                m = FindMethod(mb.GetType(), name, 0);
                args = null;
            }
            if (m == null)
                return;
            try
            {
                m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            if (mb.enabled && mb.gameObject.activeInHierarchy)
                Call(mb, "OnEnable", null);
        }

        static List<GameObject> Tree(GameObject root)
        {
            List<GameObject> all = new List<GameObject> { root };
            for (int i = 0; i < all.Count; i++)
                all.AddRange(all[i].transform.children.Select(c => c.gameObject));
            return all;
        }

        /// <summary>
        /// Applies a change that may activate or deactivate an object and its children, and sends
        /// OnEnable or OnDisable to each behaviour whose object changed; deactivation stops its
        /// coroutines.
        /// </summary>
        internal static void ChangeActivation(GameObject root, Action change)
        {
            List<GameObject> tree = Tree(root);
            bool[] before = tree.Select(g => g.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                if (before[i] == tree[i].activeInHierarchy)
                    continue;
                foreach (MonoBehaviour mb in tree[i].components.OfType<MonoBehaviour>().ToArray())
                {
                    if (before[i])
                    {
                        mb.coroutines.Clear();
                        if (mb.enabled && mb.awoken)
                            Call(mb, "OnDisable", null);
                    }
                    else
                        Activate(mb);
                }
            }
        }

        /// <summary>
        /// Destruction happens at once here, with OnDisable and OnDestroy sent inside the call,
        /// whereas Unity delays it until after the current update loop. A Transform is removed like
        /// any other component here, while Unity refuses to destroy one.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                    Retire(mb);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject root = (GameObject)obj;
            foreach (GameObject g in Tree(root))
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                    Retire(mb);
                foreach (Component part in g.components)
                    part.destroyed = true;
                g.destroyed = true;
                objects.Remove(g);
            }
            if (root.transform.parent != null)
                root.transform.parent.children.Remove(root.transform);
        }

        static void Retire(MonoBehaviour mb)
        {
            mb.coroutines.Clear();
            if (mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy)
                Call(mb, "OnDisable", null);
            if (mb.awoken)
                Call(mb, "OnDestroy", null);
        }

        /// <summary>
        /// Every object is marked destroyed without sending OnDisable or OnDestroy. Unity sends
        /// these to the behaviours of a scene it unloads.
        /// </summary>
        internal static void UnloadScene()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component part in g.components)
                    part.destroyed = true;
            }
            objects.Clear();
        }

        /// <summary>
        /// Instantiate: copies the object with its children and components; references inside the
        /// copied tree point at the copies, as in Unity.
        /// </summary>
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
                return (T)original.CloneShallow();
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(c, mapped);
                        else if (f.GetValue(c) is Object[] array && f.FieldType.IsArray)
                        {
                            Array fixedArray = Array.CreateInstance(f.FieldType.GetElementType(), array.Length);
                            for (int i = 0; i < array.Length; i++)
                                fixedArray.SetValue(array[i] != null && map.TryGetValue(array[i], out Object m) ? m : array[i], i);
                            f.SetValue(c, fixedArray);
                        }
                    }
            if (position.HasValue)
                copy.transform.position = position.Value;
            if (rotation.HasValue)
                copy.transform.rotation = rotation.Value;
            ChangeActivation(copy, () => copy.isAsset = false);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name);
            g.isAsset = parent == null;
            g.tag = source.tag;
            g.active = source.activeSelf;
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            if (parent != null)
            {
                g.transform.parentTransform = parent;
                parent.children.Add(g.transform);
            }
            foreach (Component c in source.components.Skip(1))
            {
                Component copy = (Component)c.CloneShallow();
                copy.gameObject = g;
                copy.OnCloned();
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, g.transform, map);
            return g;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float time { get { return (float)Engine.now; } }
        public static int frameCount { get; internal set; }
    }
}
