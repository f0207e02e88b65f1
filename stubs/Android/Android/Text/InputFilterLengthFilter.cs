// Stand-in for android.text.InputFilter.LengthFilter.

namespace Android.Text
{
    public class InputFilterLengthFilter : Java.Lang.Object
    {
    }
}
