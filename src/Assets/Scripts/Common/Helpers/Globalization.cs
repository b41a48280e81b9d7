/*
 * Turns the current culture name into a lower-case locale with an underscore, for example en-US to
 * en_us. Names without a hyphen fall back to DefaultLocale.
 */
using System.Globalization;

namespace Assets.Scripts.Common.Helpers
{
    public static class Globalization
    {
        public const string DefaultLocale = "en_us";

        public static string GetLocale()
        {
            var name = CultureInfo.CurrentCulture.Name;
            return string.IsNullOrEmpty(name) || !name.Contains("-") ? DefaultLocale : name.Replace('-', '_').ToLowerInvariant();
        }
    }
}
