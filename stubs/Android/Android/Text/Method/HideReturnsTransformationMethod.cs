// Stand-in for android.text.method.HideReturnsTransformationMethod: shows line breaks as spaces.
using Android.Views;
using Java.Lang;

namespace Android.Text.Method
{
    public class HideReturnsTransformationMethod : Object, ITransformationMethod
    {
        public ICharSequence GetTransformationFormatted(ICharSequence source, View view) => new String(source?.ToString().Replace('\n', ' ').Replace('\r', ' '));
    }
}
