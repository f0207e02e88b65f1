using Android.Content;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog
{
    /// <summary>
    /// The title of a dialog built from a view model.
    /// </summary>
    public class CustomTitleView : TextView
    {
        public CustomTitleView(Context context, string title)
            : base(context)
        {
            Text = title;
        }
    }
}
