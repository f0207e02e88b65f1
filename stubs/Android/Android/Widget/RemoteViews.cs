// Stand-in for android.widget.RemoteViews: the layout inflated here, with the calls applied to its views.
using Android.App;
using Android.Graphics;
using Android.Views;

namespace Android.Widget
{
    public class RemoteViews : Java.Lang.Object
    {
        public RemoteViews(string packageName, int layoutId)
        {
            PackageName = packageName;
            LayoutId = layoutId;
            // Inflated at once, so each setter changes a view directly; Android's RemoteViews only
            // records actions to apply later.
            View = LayoutInflater.From(Device.Application).Inflate(layoutId, null, false);
        }

        public string PackageName { get; }

        public int LayoutId { get; }

        internal View View { get; }

        public void SetTextViewText(int viewId, string text) => View.FindViewById<TextView>(viewId).Text = text;

        public void SetViewVisibility(int viewId, ViewStates visibility) => View.FindViewById(viewId).Visibility = visibility;

        public void SetImageViewBitmap(int viewId, Bitmap bitmap) => View.FindViewById<ImageView>(viewId).SetImageBitmap(bitmap);
    }
}
