// Stand-in for android.webkit.ValueCallback.
namespace Android.Webkit
{
    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }
}
