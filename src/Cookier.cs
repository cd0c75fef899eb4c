/*
 * A process-wide static map of strings by key; a missing key reads as empty, and Is holds only for
 * the exact text "true".
 */
using System.Collections.Generic;

namespace Obsalin
{
    /// <summary>A store of string values by key.</summary>
    public static class Cookier
    {
        static readonly Dictionary<string, string> values = new();

        public static void Set(string key, string value) => values[key] = value;

        public static string Data(string key) => values.TryGetValue(key, out var value) ? value : "";

        public static bool Is(string key) => Data(key) == "true";
    }
}
