/*
 * Reads the current screen size and dpi on every access and classifies the screen in two ways. The
 * diagonal in inches is compared with 5.5 for SMALL or BIG, and the width-to-height ratio is
 * compared with SCREEN_RATIO_BORDER for WIDE or NARROW.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Assets.Scripts.Common.Helpers
{
    public class ScreenDataModel
    {
        public const float SCREEN_DIAGONAL_BORDER = 5.5f; // diagonal value to compare with to check for a small screen.

        public const float RATIO_16_9 = 1.7777778f;
        public const float RATIO_4_3 = 1.3333334f;

        public const float SCREEN_RATIO_BORDER = 1.5555556f;

        public float Dpi { get { return Screen.dpi; } }
        public Resolution Resolution { get { return new Resolution() { width = Screen.width, height = Screen.height }; } }
        /// <summary>
        /// An unknown dpi of 0 gives a diagonal of 0, which ScreenClassification reports as SMALL.
        /// For example, 1920x1080 at 400 dpi gives about 2203 / 400 = 5.51 inches, so the screen is
        /// BIG.
        /// </summary>
        public float Diagonal { get { return Mathf.Approximately(Dpi, 0) ? 0 : Mathf.Sqrt(Mathf.Pow(Resolution.width, 2) + Mathf.Pow(Resolution.height, 2))/Dpi; } }

        public ScreenClassification ScreenClassification { get { return Diagonal <= 0 ? ScreenClassification.SMALL : Diagonal > SCREEN_DIAGONAL_BORDER ? ScreenClassification.BIG : ScreenClassification.SMALL; } }

        public float Ratio { get { return (float) Resolution.width/Resolution.height; } }

        public ScreenWidthClassification ScreenWidthClassification
        {
            // A 16:9 screen (1.778) is WIDE and a 4:3 screen (1.333) is NARROW.
            get { return Ratio > SCREEN_RATIO_BORDER ? ScreenWidthClassification.WIDE : ScreenWidthClassification.NARROW; }
        }
    }
}
