// Stand-in for android.view.WindowManager.LayoutParams.
namespace Android.Views
{
    /// <summary>
    /// Holds only the soft input mode, none of the other fields of Android's
    /// WindowManager.LayoutParams.
    /// </summary>
    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }

        public SoftInput SoftInputMode { get; set; }
    }
}
