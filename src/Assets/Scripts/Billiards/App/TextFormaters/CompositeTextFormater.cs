/*
 * Chains formatters so that each one's output becomes the next one's input, in constructor order;
 * with no formatters the text comes back unchanged.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.App.TextFormaters
{
    public class CompositeTextFormater : ITextFormater
    {
        private IEnumerable<ITextFormater> formaters;

        public CompositeTextFormater(params ITextFormater[] formaters)
        {
            this.formaters = formaters;
        }

        public string Format(string preformat)
        {
            string result = preformat;

            foreach (ITextFormater formater in formaters)
            {
                // Example: SplitTextFormatter followed by ToUpperFormater turns "hello there
                // world" into "HELLO \nTHERE WORLD".
                result = formater.Format(result);
            }

            return result;
        }
    }
}
