// Stand-in for Unity: the engine's components that the game's scripts use. Nothing is drawn or
// heard here: each part holds what the scripts set, and a sound that starts prints "play <clip>".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An axis-aligned box, center and size around its object.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>Enabled and on an active object: only then is it hit or touched.</summary>
        internal bool Active { get { return enabled && gameObject.activeInHierarchy; } }

        /// <summary>
        /// Min and Max use only position and center, so every collider here is an axis-aligned box
        /// that ignores its object's rotation and scale. Unity's BoxCollider turns and scales with
        /// its transform, and only BoxCollider has center and size.
        /// </summary>
        Vector3 Min { get { return transform.position + center - size / 2; } }
        Vector3 Max { get { return transform.position + center + size / 2; } }

        internal bool Contains(Vector3 p)
        {
            Vector3 a = Min, b = Max;
            return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
            return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
        }

        /// <summary>Slab test of a ray with a unit direction; distance to where it enters the box.</summary>
        internal bool Intersects(Vector3 origin, Vector3 direction, out float distance)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { origin.x, origin.y, origin.z }, dir = { direction.x, direction.y, direction.z };
            Vector3 a = Min, b = Max;
            float[] lo = { a.x, a.y, a.z }, hi = { b.x, b.y, b.z };
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            distance = near;
            return true;
        }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;
        public float depth;

        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.SceneObjects())
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
    }

    public enum LightType { Spot, Directional, Point, Area }

    public class Light : Behaviour
    {
        public LightType type = LightType.Point;
        private float brightness = 1;
        public int cullingMask = -1;

        /// <summary>Never below zero.</summary>
        public float intensity { get { return brightness; } set { brightness = value < 0 ? 0 : value; } }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a shader here, unlike Unity, which returns null for a shader it cannot
        /// find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    /// <summary>Colours by property name; color is "_Color", and an unset colour is black.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material(Shader shader) { name = shader == null ? "" : shader.name; }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public Color GetColor(string property)
        {
            Color c;
            return colors.TryGetValue(property, out c) ? c : new Color(0, 0, 0, 0);
        }

        public void SetColor(string property, Color value) { colors[property] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        [NonSerialized] private Material[] instances;

        /// <summary>This renderer's own copies, made on first use and named "&lt;name&gt; (Instance)".</summary>
        public Material[] materials
        {
            get
            {
                if (instances == null)
                {
                    instances = new Material[sharedMaterials.Length];
                    for (int i = 0; i < instances.Length; i++)
                        instances[i] = new Material(sharedMaterials[i]) { name = sharedMaterials[i].name + " (Instance)" };
                }
                return instances;
            }
        }
    }

    public class RuntimeAnimatorController : Object { }

    /// <summary>Keeps the triggers and bools that it is given; it plays no animation.</summary>
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class AudioClip : Object
    {
        private readonly float seconds;

        internal AudioClip(string name, float seconds)
        {
            this.name = name;
            this.seconds = seconds;
        }

        public float length { get { return seconds; } }
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    /// <summary>Plays nothing aloud: each Play prints "play &lt;clip&gt;", and isPlaying follows the clip's length.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool playOnAwake = true;
        public float spatialBlend;
        public AudioRolloffMode rolloffMode;
        public float minDistance = 1;
        public float maxDistance = 500;
        [NonSerialized] private bool playing, isPaused;
        [NonSerialized] private double playedBefore, startedAt;

        public bool isPlaying
        {
            get { return playing && (loop || clip == null || playedBefore + Engine.time - startedAt < clip.length); }
        }

        /// <summary>Starts the clip from its beginning, or resumes a paused one.</summary>
        public void Play()
        {
            if (!isPaused) playedBefore = 0;
            startedAt = Engine.time;
            playing = true;
            isPaused = false;
            if (clip != null) Console.WriteLine("play " + clip.name);
        }

        public void Pause()
        {
            if (!playing) return;
            playedBefore += Engine.time - startedAt;
            playing = false;
            isPaused = true;
        }

        public void Stop()
        {
            playing = false;
            isPaused = false;
            playedBefore = 0;
        }
    }

    public class AudioLowPassFilter : Behaviour
    {
        public float cutoffFrequency = 5000;
    }

    public class ParticleSystem : Component
    {
        [NonSerialized] private bool playing;

        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}
