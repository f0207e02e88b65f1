// Stand-in for java.lang.Runnable.

namespace Java.Lang
{
    public class Runnable : Object
    {
    }
}
