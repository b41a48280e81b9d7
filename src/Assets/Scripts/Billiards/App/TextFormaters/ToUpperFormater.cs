/*
 * Upper-cases the text with string.ToUpper, which follows the current culture's casing rules.
 */
namespace Assets.Scripts.Billiards.App.TextFormaters
{
    public class ToUpperFormater : ITextFormater
    {
        public ToUpperFormater()
        {
        }

        public string Format(string preformat)
        {
            return preformat.ToUpper();
        }
    }
}
