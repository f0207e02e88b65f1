// Stand-in for android.text.method.PasswordTransformationMethod: shows every character as a dot.
using Android.Views;
using Java.Lang;

namespace Android.Text.Method
{
    public class PasswordTransformationMethod : Object, ITransformationMethod
    {
        public ICharSequence GetTransformationFormatted(ICharSequence source, View view) => new String(new string('•', source?.Length() ?? 0));
    }
}
