// Stand-in for android.text.InputFilter.
using Android.Runtime;

namespace Android.Text
{
    public interface IInputFilter : IJavaObject
    {
    }
}
