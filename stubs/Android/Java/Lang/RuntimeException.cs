// Stand-in for java.lang.RuntimeException (Java.Lang.RuntimeException).
namespace Java.Lang
{
    /// <summary>
    /// This stub has no constructor that takes a cause, unlike java.lang.RuntimeException.
    /// </summary>
    public class RuntimeException : Exception
    {
        public RuntimeException()
        {
        }

        public RuntimeException(string message) : base(message)
        {
        }
    }
}
