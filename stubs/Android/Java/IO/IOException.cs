// Stand-in for java.io.IOException.
namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
    }
}
