// Stand-in for android.database.CursorIndexOutOfBoundsException.
namespace Android.Database
{
    public class CursorIndexOutOfBoundsException : Java.Lang.Exception
    {
        public CursorIndexOutOfBoundsException(string message) : base(message)
        {
        }
    }
}
