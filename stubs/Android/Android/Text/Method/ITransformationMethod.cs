// Stand-in for android.text.method.TransformationMethod.
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Text.Method
{
    public interface ITransformationMethod : IJavaObject
    {
        ICharSequence GetTransformationFormatted(ICharSequence source, View view);
    }
}
