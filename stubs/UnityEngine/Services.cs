// Stand-in for the Unity engine and the device: assets from a Resources folder, settings kept in
// memory, random numbers, a fixed frame time, the touch, the log, the network and the ranking
// board, which has nobody signed in.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// Looks for a file at that path, any extension, under the Resources folder beside the
        /// program, and gives a Sprite or AudioClip named after it; null when there is none.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string strFile = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string strFolder = Path.GetDirectoryName(strFile);

            if (!Directory.Exists(strFolder) || Directory.GetFiles(strFolder, Path.GetFileName(strFile) + ".*").Length == 0)
            {
                return null;
            }

            Object asset = systemTypeInstance == typeof(Sprite) ? new Sprite() : new AudioClip();
            asset.name = Path.GetFileName(strFile);

            return asset;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> dicInt = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return dicInt.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            dicInt[key] = value;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Gives min to max - 1, or min when max is not above it.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return 1f / 60; }
        }
    }

    public static class Input
    {
        internal static bool isDown;
        internal static bool isUp;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && isDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && isUp;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static NetworkReachability internetReachability { get; internal set; }
    }

    public static class Social
    {
        /// <summary>
        /// Prints the score and board, then answers false: nobody is signed in.
        /// </summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("report score " + score + " to " + board);
            callback(false);
        }
    }
}
