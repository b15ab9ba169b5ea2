// Stand-in for the Unity engine (not Unity's code): prefs kept in memory, the log, blank art.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var value) && value is float f ? f : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        /// <summary>
        /// Save does nothing here and the values live only in this process's memory; Unity writes
        /// them to disk.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        Material own;

        public Material material => own ??= new Material();

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.own = new Material { mainTexture = own?.mainTexture };
            return copy;
        }
    }

    public class BoxCollider : Component
    {
    }
}
