// Stand-in for the android.content.DialogInterface BUTTON_* values.
namespace Android.Content
{
    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3
    }
}
