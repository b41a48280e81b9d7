/*
 * Reads a named field's string value from a JSON object and returns an empty string when the field
 * is absent, so callers need no HasField check.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public static class JSONUtils
    {
        public static string TryGetField(JSON data, string name)
        {
            if (data.HasField(name))
            {
                return data.GetField(name).str;
            }
            return string.Empty;
        }
    }
}
