// Stand-in for android.view.Window: a decor view holding the content frame (android.R.id.content).
using Android.Content;
using Android.Widget;

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        /// <summary>
        /// A window is built directly from a context and a title here; on Android, Window is
        /// abstract and the system supplies it.
        /// </summary>
        internal Window(Context context, string title)
        {
            Context = context;
            Title = title;
            var decor = new FrameLayout(context) { IsWindowRoot = true };
            ContentParent = new FrameLayout(context) { Id = Android.Resource.Id.Content };
            DecorView = decor;
            decor.AddView(ContentParent, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public Context Context { get; }

        public View DecorView { get; }

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        /// <summary>
        /// Only stores the mode in Attributes; Android's Window also tells its callback that the
        /// attributes changed.
        /// </summary>
        public void SetSoftInputMode(SoftInput mode) => Attributes.SoftInputMode = mode;

        internal FrameLayout ContentParent { get; }

        internal string Title { get; set; }

        internal Android.App.Dialog Owner { get; set; }
    }
}
