/*
 * Breaks text longer than 10 characters onto two lines by putting a newline right after its first
 * space; shorter text, or text with no space, is returned unchanged.
 */
using System;
using Assets.Scripts.Billiards.App.TextFormaters;

namespace Assets.Scripts.Billiards.App.TextFormaters
{
    public class SplitTextFormatter : ITextFormater
    {
        public SplitTextFormatter()
        {
        }

        public String Format(String preformat)
        {
            var text = preformat;
            var firstSpaceIndex = text.IndexOf(' ');
            if (text.Length > 10 && firstSpaceIndex != -1)
            {
                // Example: "Hello there world" becomes "Hello \nthere world", and the space stays
                // at the end of the first line.
                text = text.Insert(firstSpaceIndex + 1, "\n");
            }

            return text;
        }
    }
}
