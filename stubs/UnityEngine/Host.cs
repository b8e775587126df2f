// Stand-in for Unity's Time, Input, Random, Screen, Application and Handheld: they give the values
// that the host sets, and record what the scripts ask of the device.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.now; } }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        A = 97,
        D = 100
    }

    /// <summary>
    /// The host holds keys and mouse buttons down and lets them go; a press counts as "down" for the
    /// frame that follows it.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<int> buttonsHeld = new HashSet<int>();
        static readonly HashSet<int> buttonsPressed = new HashSet<int>();

        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static bool GetMouseButton(int button) { return buttonsHeld.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return buttonsPressed.Contains(button); }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down && held.Add(key))
            {
                pressed.Add(key);
            }
            else if (!down)
            {
                held.Remove(key);
            }
        }

        public static void SetMouseButton(int button, bool down)
        {
            if (down && buttonsHeld.Add(button))
            {
                buttonsPressed.Add(button);
            }
            else if (!down)
            {
                buttonsHeld.Remove(button);
            }
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            buttonsPressed.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            buttonsHeld.Clear();
            EndFrame();
            mousePosition = Vector3.zero;
            acceleration = Vector3.zero;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        // The max is left out, as with Unity's int overload.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public enum FullScreenMovieControlMode
    {
        Full,
        Minimal,
        CancelOnInput,
        Hidden
    }

    public static class Handheld
    {
        /// <summary>
        /// The movie last asked for; nothing is shown.
        /// </summary>
        public static string movie { get; internal set; }

        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            movie = path;
            return true;
        }
    }
}
