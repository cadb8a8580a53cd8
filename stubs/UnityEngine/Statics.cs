// Stands in for the Unity engine's static services: Time (the stand-in's own clock), Input,
// Cursor, Application, PlayerPrefs, Debug, Random and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Host.now; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }

        public static bool multiTouchEnabled { get; set; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        // The load happens at the end of the frame.
        public static void LoadLevel(int index) { Host.pendingLevel = index; }

        // There is no browser here: the address is printed.
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }

        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type) { this.type = type; }
    }
}
