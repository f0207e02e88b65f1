// Stand-in for java.lang.ClassNotFoundException.
namespace Java.Lang
{
    /// <summary>
    /// Derives straight from Exception here, while java.lang.ClassNotFoundException derives from
    /// ReflectiveOperationException.
    /// </summary>
    public class ClassNotFoundException : Exception
    {
        public ClassNotFoundException(string message) : base(message)
        {
        }
    }
}
