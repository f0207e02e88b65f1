// Stand-in for java.lang.SecurityException.

namespace Java.Lang
{
    public class SecurityException : RuntimeException
    {
    }
}
