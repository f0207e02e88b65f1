// Stand-in for java.util.regex.Pattern over a .NET regular expression.
namespace Java.Util.Regex
{
    public sealed class Pattern : Java.Lang.Object
    {
        private Pattern(string regex)
        {
            // Bad patterns throw ArgumentException, not Java's PatternSyntaxException.
            Regex = new System.Text.RegularExpressions.Regex(regex);
        }

        internal System.Text.RegularExpressions.Regex Regex { get; }

        public static Pattern Compile(string regex) => new Pattern(regex);

        public override string ToString() => Regex.ToString();
    }
}
