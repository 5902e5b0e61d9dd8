// Stand-in for Unity: Resources.Load reads the Resources/ folder copied beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>A .wav gives an AudioClip, a .prefab a GameObject template, a .controller a
        /// RuntimeAnimatorController; a missing path gives null.</summary>
        public static Object Load(string path)
        {
            Object asset;
            if (loaded.TryGetValue(path, out asset)) return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".wav")) asset = new AudioClip(name, WavLength(file + ".wav"));
            else if (File.Exists(file + ".controller")) asset = new RuntimeAnimatorController { name = name };
            else if (File.Exists(file + ".prefab"))
            {
                Engine.loadingAsset = true;
                try { asset = new GameObject(name); }
                finally { Engine.loadingAsset = false; }
            }
            if (asset != null) loaded[path] = asset;
            return asset;
        }

        /// <summary>Seconds of sound in a PCM .wav file, read from its fmt and data chunks.</summary>
        static float WavLength(string file)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
            {
                r.ReadBytes(12);
                int bytesPerSecond = 0;
                while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
                {
                    string id = new string(r.ReadChars(4));
                    int size = r.ReadInt32();
                    if (id == "data") return bytesPerSecond == 0 ? 0 : (float)size / bytesPerSecond;
                    byte[] chunk = r.ReadBytes(size);
                    if (id == "fmt ") bytesPerSecond = BitConverter.ToInt32(chunk, 8);
                }
                return 0;
            }
        }
    }

    public struct RaycastHit
    {
        internal Collider hitCollider;
        internal float hitDistance;

        public Collider collider { get { return hitCollider; } }
        public float distance { get { return hitDistance; } }
    }

    /// <summary>Rays against the colliders' axis-aligned boxes.</summary>
    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            Vector3 d = direction.normalized;
            foreach (Collider c in Engine.Colliders())
            {
                // Layer 2 is Ignore Raycast; a collider holding the origin is not hit from inside.
                if (!c.Active || c.gameObject.layer == 2 || c.Contains(origin)) continue;
                float distance;
                if (c.Intersects(origin, d, out distance) && distance <= maxDistance)
                    hits.Add(new RaycastHit { hitCollider = c, hitDistance = distance });
            }
            return hits.ToArray();
        }

        /// <summary>The nearest hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (RaycastHit hit in RaycastAll(origin, direction, maxDistance))
            {
                if (found && hit.distance >= hitInfo.distance) continue;
                hitInfo = hit;
                found = true;
            }
            return found;
        }
    }
}
