// Stand-in for android.widget.AbsListView CHOICE_MODE_* values.

namespace Android.Widget
{
    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2,
        MultipleModal = 3
    }
}
