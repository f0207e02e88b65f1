// Stand-in for android.widget.Toast: shown by writing its text to the device log.
using Android.Content;

namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
        private readonly string _text;

        private Toast(string text)
        {
            _text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));

        public void Show() => Android.Util.Log.Info("Toast", _text);
    }
}
