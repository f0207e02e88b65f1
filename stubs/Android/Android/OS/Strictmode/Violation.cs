// Stand-in for android.os.strictmode.Violation.
namespace Android.OS.Strictmode
{
    public abstract class Violation : Java.Lang.Throwable
    {
        protected Violation(string message) : base(message)
        {
        }
    }
}
