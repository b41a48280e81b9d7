/*
 * Puts the text between a fixed prefix and suffix, then runs string.Format over the joined string
 * with the stored parameters.
 */
namespace Assets.Scripts.Billiards.App.TextFormaters
{
    public class AppendTextFormater : ITextFormater
    {
        private string BeforeText = "";
        private string AfterText = "";
        private object[] parameters;

        public AppendTextFormater(string BeforeText = "", string AfterText = "", params object[] parameters)
        {
            this.BeforeText = BeforeText;
            this.AfterText = AfterText;
            this.parameters = parameters;
        }

        public string Format(string preformat)
        {
            // Example: prefix "Win ", suffix " {0}" and parameter 5 turn "big" into "Win big 5";
            // braces in the input text are read as format items too.
            return string.Format(BeforeText + preformat + AfterText, parameters);
        }
    }
}
