// Stand-in for the android.widget.ListPopupWindow POSITION_PROMPT_* values.
namespace Android.Widget
{
    public enum PromptPosition
    {
        Above = 0,
        Below = 1
    }
}
