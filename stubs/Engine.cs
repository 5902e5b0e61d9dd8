// Stand-in for Unity: the player loop that a host drives. It loads the scenes that the host
// registers, runs one frame at a time (Start, triggers, Update, Invoke, coroutines, then the
// destroys and the scene load of that frame) and prints what a script throws, as Unity logs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityStandardAssets.Characters.FirstPerson;

namespace UnityEngine
{
    public static class Engine
    {
        class InvokeEntry { public MonoBehaviour target; public Action call; public double due; public float rate; }
        class CoroutineEntry { public MonoBehaviour owner; public IEnumerator routine; public double due; public int frame; }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<GameObject> objects = new List<GameObject>();
        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<Collider> colliders = new List<Collider>();
        static List<InvokeEntry> invokes = new List<InvokeEntry>();
        static List<CoroutineEntry> coroutines = new List<CoroutineEntry>();
        static HashSet<Collider> touching = new HashSet<Collider>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static List<MonoBehaviour> pendingAwake;
        static string sceneToLoad;
        internal static bool loadingAsset;
        internal static double time;
        internal static int frameCount;

        /// <summary>Registers the builder that makes the scene of this name.</summary>
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>All objects of the scene, active or not, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        /// <summary>The live list, for lookups that change nothing while they read it.</summary>
        internal static List<GameObject> SceneObjects() { return objects; }

        /// <summary>Replaces the scene now with a freshly built one; its Awakes run once it stands.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
            objects = new List<GameObject>();
            behaviours = new List<MonoBehaviour>();
            colliders = new List<Collider>();
            invokes = new List<InvokeEntry>();
            coroutines = new List<CoroutineEntry>();
            touching = new HashSet<Collider>();
            destroyQueue.Clear();
            sceneToLoad = null;
            pendingAwake = new List<MonoBehaviour>();
            try { scenes[name](); }
            finally { RunPendingAwakes(); }
        }

        internal static void RequestSceneLoad(string name) { sceneToLoad = name; }

        /// <summary>Sets the keys held and the mouse movement of the next frame.</summary>
        public static void SetInput(IEnumerable<KeyCode> keys, float mouseX, float mouseY)
        {
            Input.next = new HashSet<KeyCode>(keys);
            Input.nextMouse = new Vector3(mouseX, mouseY, 0);
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.delta = deltaTime;
            time += deltaTime;
            frameCount++;
            Input.BeginFrame();

            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started || !Runs(mb)) continue;
                mb.started = true;
                Call(mb.startMessage);
            }
            UpdateTriggers();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Runs(mb)) Call(mb.updateMessage);
            RunInvokes();
            RunCoroutines();
            foreach (Object o in destroyQueue.ToArray()) Remove(o);
            destroyQueue.Clear();
            if (sceneToLoad != null) LoadScene(sceneToLoad);
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        /// <summary>Calls a script's message; an exception is printed with its stack and the frame goes on.</summary>
        static void Call(Action message)
        {
            if (message == null) return;
            try { message(); }
            catch (Exception e) { Console.WriteLine(e); }
        }

        internal static void Register(GameObject go)
        {
            if (loadingAsset) return;
            go.inScene = true;
            objects.Add(go);
        }

        internal static Component AddComponent(GameObject go, Type type, bool awake)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.Attach(go);
            go.components.Add(c);
            if (!go.inScene) return c;
            if (c is Collider) colliders.Add((Collider)c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                // Only these five messages are looked up. LateUpdate, FixedUpdate, OnEnable,
                // OnDisable, OnDestroy and Unity's other messages are never sent here.
                mb.awakeMessage = Message<Action>(mb, "Awake");
                mb.startMessage = Message<Action>(mb, "Start");
                mb.updateMessage = Message<Action>(mb, "Update");
                mb.triggerEnterMessage = Message<Action<Collider>>(mb, "OnTriggerEnter");
                mb.triggerExitMessage = Message<Action<Collider>>(mb, "OnTriggerExit");
                behaviours.Add(mb);
                if (!awake) return c;
                if (pendingAwake != null) pendingAwake.Add(mb);
                else if (go.activeInHierarchy) Awake(mb);
            }
            return c;
        }

        /// <summary>A script's method by name, private or public, declared in its class or a base class.</summary>
        static MethodInfo Method(MonoBehaviour mb, string name, Type[] args)
        {
            MethodInfo m = null;
            for (Type t = mb.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
            return m;
        }

        static T Message<T>(MonoBehaviour mb, string name) where T : class
        {
            MethodInfo m = Method(mb, name, typeof(T) == typeof(Action) ? Type.EmptyTypes : new[] { typeof(Collider) });
            // A Start that returns IEnumerator is dropped here, whereas Unity runs such a Start as
            // a coroutine.
            if (m == null || m.ReturnType != typeof(void)) return null;
            return (T)(object)Delegate.CreateDelegate(typeof(T), mb, m);
        }

        static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Call(mb.awakeMessage);
        }

        static void RunPendingAwakes()
        {
            List<MonoBehaviour> pending = pendingAwake;
            pendingAwake = null;
            foreach (MonoBehaviour mb in pending)
                if (mb.gameObject.activeInHierarchy) Awake(mb);
        }

        /// <summary>Runs the Awakes that waited for this object, or one below it, to become active.</summary>
        internal static void AwakeHierarchy(GameObject go)
        {
            if (pendingAwake != null || !go.inScene) return;
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>()) Awake(mb);
        }

        internal static void AddInvoke(MonoBehaviour mb, string methodName, float delay, float rate)
        {
            MethodInfo m = Method(mb, methodName, Type.EmptyTypes);
            if (m == null)
            {
                Console.WriteLine("Trying to Invoke method: " + mb.GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            invokes.Add(new InvokeEntry { target = mb, call = (Action)Delegate.CreateDelegate(typeof(Action), mb, m), due = time + delay, rate = rate });
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry entry in invokes.ToArray())
            {
                if (entry.target.destroyed) { invokes.Remove(entry); continue; }
                if (time + 1e-6 < entry.due) continue;
                if (entry.rate < 0) invokes.Remove(entry);
                else entry.due += entry.rate;
                Call(entry.call);
            }
        }

        internal static void StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            CoroutineEntry entry = new CoroutineEntry { owner = mb, routine = routine };
            if (Step(entry)) coroutines.Add(entry);
        }

        /// <summary>Runs the routine to its next yield; false when it has ended.</summary>
        static bool Step(CoroutineEntry entry)
        {
            try
            {
                if (!entry.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
            WaitForSeconds wait = entry.routine.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds resumes on the next frame. So yielding a
            // nested coroutine does not wait for it to finish, as it does in Unity.
            entry.due = wait == null ? 0 : time + wait.seconds;
            entry.frame = frameCount;
            return true;
        }

        static void RunCoroutines()
        {
            foreach (CoroutineEntry entry in coroutines.ToArray())
            {
                if (entry.owner.destroyed || !entry.owner.gameObject.activeInHierarchy) { coroutines.Remove(entry); continue; }
                if (entry.frame == frameCount || time + 1e-6 < entry.due) continue;
                if (!Step(entry)) coroutines.Remove(entry);
            }
        }

        /// <summary>Sends OnTriggerEnter and OnTriggerExit for the player's collider.</summary>
        static void UpdateTriggers()
        {
            // Only colliders on an object with a FirstPersonController can set off a trigger. In
            // Unity, any collider pair with a rigidbody or character controller does.
            List<Collider> players = new List<Collider>();
            foreach (Collider c in colliders)
                if (c.Active && c.GetComponent<FirstPersonController>() != null) players.Add(c);
            foreach (Collider trigger in colliders.ToArray())
            {
                if (!trigger.isTrigger) continue;
                Collider player = null;
                if (trigger.Active)
                    foreach (Collider p in players)
                        if (p != trigger && p.Overlaps(trigger)) { player = p; break; }
                bool was = touching.Contains(trigger);
                if (player != null && !was)
                {
                    touching.Add(trigger);
                    // Enter and exit reach only the trigger's own object; Unity also sends them to
                    // the object that entered.
                    foreach (MonoBehaviour mb in trigger.gameObject.GetComponents<MonoBehaviour>()) Call(Bind(mb.triggerEnterMessage, player));
                }
                else if (player == null && was)
                {
                    touching.Remove(trigger);
                    // Exit passes the first active player collider, or null when none is active.
                    // Unity passes the collider that left.
                    Collider any = players.Count > 0 ? players[0] : null;
                    foreach (MonoBehaviour mb in trigger.gameObject.GetComponents<MonoBehaviour>()) Call(Bind(mb.triggerExitMessage, any));
                }
            }
        }

        static Action Bind(Action<Collider> message, Collider other)
        {
            if (message == null) return null;
            return () => message(other);
        }

        internal static List<Collider> Colliders() { return colliders; }

        internal static void QueueDestroy(Object o)
        {
            if (o != null && !(o is Transform)) destroyQueue.Add(o);
        }

        static void Remove(Object o)
        {
            if (o.destroyed) return;
            GameObject go = o as GameObject;
            Component c = o as Component;
            if (go != null)
            {
                go.transform.SetParent(null, false);
                MarkDestroyed(go);
            }
            else if (c != null)
            {
                c.gameObject.components.Remove(c);
                Forget(c);
            }
            else o.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) Forget(c);
            foreach (Transform child in go.transform) MarkDestroyed(child.gameObject);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
            if (c is Collider) { colliders.Remove((Collider)c); touching.Remove((Collider)c); }
        }

        /// <summary>Copies an object with its children and components; their Awakes run once the copy stands.</summary>
        internal static Object Copy(Object original)
        {
            GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyTree(source, null, map, pairs);
            copy.name = source.name + "(Clone)";
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            foreach (KeyValuePair<Component, Component> pair in pairs) CopyFields(pair.Key, pair.Value, map);
            if (copy.activeInHierarchy)
                foreach (KeyValuePair<Component, Component> pair in pairs)
                    if (pair.Value is MonoBehaviour && pair.Value.gameObject.activeInHierarchy) Awake((MonoBehaviour)pair.Value);
            return original is Component ? map[original] : copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.isStatic = source.isStatic;
            copy.SetActive(source.activeSelf);
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.ToArray())
            {
                if (c is Transform || c.destroyed) continue;
                Component added = AddComponent(copy, c.GetType(), false);
                map[c] = added;
                pairs.Add(new KeyValuePair<Component, Component>(c, added));
            }
            foreach (Transform child in source.transform) CopyTree(child.gameObject, copy.transform, map, pairs);
            return copy;
        }

        /// <summary>Engine parts keep all their settings; a script keeps its public fields, as Unity serialises them.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // For scripts, only public fields and Behaviour's own fields are copied.
                    // Private fields marked SerializeField are left out, though Unity's
                    // Instantiate keeps them.
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || !(engineType || f.IsPublic || t == typeof(Behaviour))) continue;
                    object value = f.GetValue(from);
                    Object o = value as Object;
                    if (!ReferenceEquals(o, null) && map.ContainsKey(o)) value = map[o];
                    f.SetValue(to, value);
                }
            }
        }
    }

    public static class Time
    {
        internal static float delta;

        /// <summary>The length of the current frame.</summary>
        public static float deltaTime { get { return delta; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
