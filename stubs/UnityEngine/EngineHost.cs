// Stand-in for the Unity engine: the part of the engine that loads scenes and runs the frames.
// Not Unity's API: the host (example/ and tests/) calls it to do what the editor and the player do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal sealed class Scene
        {
            public string name;
            public int buildIndex;
            public readonly List<GameObject> objects = new List<GameObject>();
        }

        internal sealed class Pending
        {
            public readonly MonoBehaviour owner;
            public readonly string method;
            public float due;
            public IEnumerator routine;
            public int frame;
            public Pending(MonoBehaviour owner, string method, float due) { this.owner = owner; this.method = method; this.due = due; }
        }

        /// <summary>Seconds per frame before Time.timeScale; the screen is Width x Height pixels,
        /// PixelsPerUnit to a world unit, centred on the main camera.</summary>
        public const float Step = 1 / 60f;
        public const float Width = 800, Height = 1200, PixelsPerUnit = 100;

        internal static Scene building, active;
        static readonly List<KeyValuePair<string, Action>> registry = new List<KeyValuePair<string, Action>>();
        static string sceneToLoad;
        static int frame;
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Pending> coroutines = new List<Pending>();
        static readonly List<Action> early = new List<Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Every exception that a script callback threw, as logged.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>Scenes get their build index in the order they are registered.</summary>
        public static void Register(string sceneName, Action build)
        {
            registry.Add(new KeyValuePair<string, Action>(sceneName, build));
        }

        internal static IEnumerable<string> SceneNames { get { return registry.Select(r => r.Key); } }
        internal static string ActiveName { get { return active == null ? "" : active.name; } }
        internal static int ActiveIndex { get { return active == null ? -1 : active.buildIndex; } }
        internal static void RequestLoad(string sceneName) { sceneToLoad = sceneName; }

        /// <summary>Forgets the loaded scene (its scripts are disabled as at a scene change), stored
        /// preferences, input, queued work, time and the Android calls.</summary>
        public static void Reset()
        {
            Unload();
            active = null;
            sceneToLoad = null;
            early.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            Errors.Clear();
            PlayerPrefs.DeleteAll();
            Input.Clear();
            AndroidJavaObject.Calls.Clear();
            AndroidJavaObject.TestAnswers.Clear();
            Time.time = 0;
            Time.timeScale = 1;
        }

        /// <summary>Loads the scene at once, as the player does with the first one.</summary>
        public static void Load(string sceneName)
        {
            int index = registry.FindIndex(r => r.Key == sceneName);
            if (index < 0)
            {
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Unload();
            Scene scene = new Scene { name = sceneName, buildIndex = index };
            building = scene;
            try { registry[index].Value(); }
            finally { building = null; }
            active = scene;
            foreach (GameObject o in scene.objects.ToArray()) { Refresh(o); }
        }

        static void Unload()
        {
            if (active == null) { return; }
            foreach (GameObject o in active.objects.ToArray()) { DestroyNow(o); }
        }

        /// <summary>Takes the object and its children out of the scene: a prefab, which Find does
        /// not see and whose scripts do not run.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (GameObject o in Tree(root))
            {
                if (o.scene != null) { o.scene.objects.Remove(o); }
                o.scene = null;
            }
            return root;
        }

        /// <summary>The active objects of the loaded scene.</summary>
        public static List<GameObject> Live()
        {
            return active == null ? new List<GameObject>() : active.objects.FindAll(o => !o.destroyed && o.activeInHierarchy);
        }

        static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToArray())
            {
                foreach (GameObject o in Tree(child.gameObject)) { yield return o; }
            }
        }

        /// <summary>Runs the work at the start of the next frame, before the scripts' Update.</summary>
        public static void Queue(Action work) { early.Add(work); }

        /// <summary>What UnitySendMessage does: the call reaches the object at the next frame.</summary>
        public static void Send(string objectName, string methodName, string value)
        {
            Queue(() =>
            {
                GameObject target = GameObject.Find(objectName);
                if (target == null) { Debug.Log("UnitySendMessage: no object " + objectName + " for " + methodName); }
                else { target.SendMessage(methodName, value); }
            });
        }

        /// <summary>Queues the contact the physics engine would report between a and b, sent to both:
        /// the 2D message where either has a 2D collider, else the 3D one.</summary>
        public static void Contact(GameObject a, GameObject b, bool trigger)
        {
            Queue(() => { Touch(a, b, trigger); Touch(b, a, trigger); });
        }

        static void Touch(GameObject self, GameObject other, bool trigger)
        {
            if (self.destroyed || other.destroyed) { return; }
            bool flat = self.GetComponent<Collider2D>() != null || other.GetComponent<Collider2D>() != null;
            string message = (trigger ? "OnTriggerEnter" : "OnCollisionEnter") + (flat ? "2D" : "");
            object argument;
            if (flat) { argument = trigger ? (object)other.GetComponent<Collider2D>() : new Collision2D(other.GetComponent<Collider2D>()); }
            else { argument = trigger ? (object)other.GetComponent<Collider>() : new Collision(other); }
            // As in Unity, contacts reach disabled scripts too.
            self.Deliver(message, argument);
        }

        public static void Frame()
        {
            frame++;
            Time.time += Time.deltaTime;
            Action[] work = early.ToArray();
            early.Clear();
            foreach (Action a in work) { Guard("frame start", a); }
            List<MonoBehaviour> scripts = active == null ? new List<MonoBehaviour>()
                : active.objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour s in scripts)
            {
                if (s.live && !s.started && !s.destroyed) { s.started = true; Call(s, "Start", null); }
            }
            foreach (MonoBehaviour s in scripts)
            {
                if (s.live && s.started && !s.destroyed) { Call(s, "Update", null); }
            }
            foreach (Pending p in invokes.ToArray())
            {
                if (p.owner.destroyed) { invokes.Remove(p); }
                else if (Time.time >= p.due) { invokes.Remove(p); Call(p.owner, p.method, null); }
            }
            foreach (Pending p in coroutines.ToArray())
            {
                // A coroutine ends with its object's destruction or deactivation, as in Unity.
                if (p.owner.destroyed || !p.owner.gameObject.activeInHierarchy) { coroutines.Remove(p); }
                else if (p.frame != frame && Time.time >= p.due) { Resume(p); }
            }
            foreach (MonoBehaviour s in scripts)
            {
                if (s.live && s.started && !s.destroyed) { Call(s, "LateUpdate", null); }
            }
            foreach (Object o in destroyQueue.ToArray()) { DestroyNow(o); }
            destroyQueue.Clear();
            if (sceneToLoad != null)
            {
                string next = sceneToLoad;
                sceneToLoad = null;
                Load(next);
            }
            Input.EndFrame();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Resume(new Pending(owner, null, 0) { routine = routine });
            return new Coroutine();
        }

        static void Resume(Pending p)
        {
            bool more = false;
            Guard(p.owner.GetType().Name + " coroutine", () => more = p.routine.MoveNext());
            coroutines.Remove(p);
            if (!more) { return; }
            WaitForSeconds wait = p.routine.Current as WaitForSeconds;
            p.due = wait == null ? 0 : Time.time + wait.seconds;
            p.frame = frame;
            coroutines.Add(p);
        }

        static void DestroyNow(Object target)
        {
            GameObject root = target as GameObject;
            if (ReferenceEquals(root, null) || root.destroyed) { return; }
            // Its scripts get OnDisable, as at a deactivation.
            root.SetActive(false);
            root.transform.parent = null;
            foreach (GameObject o in Tree(root).ToList())
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                if (o.scene != null) { o.scene.objects.Remove(o); }
            }
        }

        /// <summary>Brings the scripts of the object and its children in line with their state:
        /// Awake once an object is active, OnEnable and OnDisable as they come and go.</summary>
        internal static void Refresh(GameObject root)
        {
            if (root.scene == null || root.scene == building || root.destroyed) { return; }
            foreach (GameObject o in Tree(root).ToList())
            {
                bool activeNow = o.activeInHierarchy;
                foreach (MonoBehaviour s in o.components.OfType<MonoBehaviour>().ToList())
                {
                    if (activeNow && !s.awoken) { s.awoken = true; Call(s, "Awake", null); }
                    bool shouldLive = activeNow && s.enabled && s.awoken && !s.destroyed;
                    if (shouldLive != s.live)
                    {
                        s.live = shouldLive;
                        Call(s, shouldLive ? "OnEnable" : "OnDisable", null);
                    }
                }
            }
        }

        /// <summary>Calls the named method, private or inherited, with the value where it takes one;
        /// false where the component has none. An exception is logged and the frame goes on.</summary>
        internal static bool Call(Component target, string methodName, object value)
        {
            MethodInfo method = Method(target.GetType(), methodName);
            if (method == null) { return false; }
            object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
            Guard(target.GetType().Name + "." + methodName, () => method.Invoke(target, arguments));
            return true;
        }

        static MethodInfo Method(Type type, string methodName)
        {
            string key = type.FullName + ":" + methodName;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) { return found; }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != typeof(Component); t = t.BaseType)
            {
                found = t.GetMethods(flags).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            }
            return methods[key] = found;
        }

        static void Guard(string where, Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                string text = inner.GetType().Name + " in " + where + ": " + inner.Message;
                Errors.Add(text);
                Console.WriteLine(text + "\n" + inner.StackTrace);
            }
        }

        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = Copy(source, null, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Object copy in map.Values.ToList())
            {
                if (copy is Component c && !(c is Transform)) { Remap(c, map); }
            }
            Refresh(clone);
            return clone;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform.GetType()) { tag = source.tag };
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) { continue; }
                Component cloned = c.CloneFor(copy);
                copy.components.Add(cloned);
                map[c] = cloned;
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, copy.transform, map);
            }
            if (!source.activeSelf) { copy.SetActive(false); }
            return copy;
        }

        /// <summary>Points the clone's references into the original's tree at the clone's own objects.</summary>
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    object value = f.GetValue(c);
                    Object found;
                    if (value is Object o && map.TryGetValue(o, out found)) { f.SetValue(c, found); }
                }
            }
        }
    }
}
