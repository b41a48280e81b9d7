/*
 * Turns a preformatted string into its final displayed text.
 */
namespace Assets.Scripts.Billiards.App.TextFormaters
{
	public interface ITextFormater
	{
		string Format(string preformat);
	}
}
