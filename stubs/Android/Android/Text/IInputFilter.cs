// Stand-in for android.text.InputFilter.
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public interface IInputFilter : IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }
}
