// Stand-in for the Unity engine (not Unity): input that the host feeds (keys, pointer, wheel).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Space, Return
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }

        // Host side: a key goes down (GetKeyDown is true until the frame ends) or up.
        public static void Press(KeyCode key)
        {
            if (held.Add(key)) pressed.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

        public static float GetAxisRaw(string axis)
        {
            if (axis == "Horizontal") return Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
            if (axis == "Vertical") return Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
            // Any other axis name gives 0 in this stub, unlike Unity, which throws for an axis
            // that is not set up.
            return 0;
        }

        private static float Axis(KeyCode key, KeyCode other) { return GetKey(key) || GetKey(other) ? 1 : 0; }

        internal static void EndFrame()
        {
            pressed.Clear();
            mouseScrollDelta = Vector2.zero;
        }

        internal static void Clear()
        {
            held.Clear();
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }
}
