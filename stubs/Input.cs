// Stand-in for Unity: the keys and mouse movement of the current frame, set by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        F1 = 282
    }

    public static class Input
    {
        internal static HashSet<KeyCode> next = new HashSet<KeyCode>();
        internal static Vector3 nextMouse;
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static Vector3 mouse;

        internal static void BeginFrame()
        {
            held = next;
            mouse = nextMouse;
            next = new HashSet<KeyCode>();
            nextMouse = Vector3.zero;
        }

        /// <summary>Unity's name of a key, such as "e", "l" or "f1".</summary>
        static KeyCode Parse(string name)
        {
            KeyCode key;
            if (Enum.TryParse(name, true, out key)) return key;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        /// <summary>The host sets a key for a single frame, so it goes down in the frame that it is held.</summary>
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
        public static bool GetKey(string name) { return held.Contains(Parse(name)); }

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Mouse X": return mouse.x;
                case "Mouse Y": return mouse.y;
                case "Horizontal": return (held.Contains(KeyCode.D) ? 1 : 0) - (held.Contains(KeyCode.A) ? 1 : 0);
            }
            throw new ArgumentException("Input Axis " + axisName + " is not setup.");
        }
    }
}
