/*
 * Compound Android view that inflates its own item layout into itself. It exposes that layout's
 * title, subtitle and start and end icons as settable members. Each child is looked up by id on
 * every access rather than cached. The layout must therefore contain views with the ids
 * start_drawable, title, subtitle and end_drawable; otherwise FindViewById returns null and the
 * member that uses it throws NullReferenceException.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    [Register("mirinex.ManageAccountItemView")]
    public class ManageAccountItemView : ConstraintLayout
    {
        private bool _isLinkIconVisible;

        /// <summary>
        /// Passing true attaches the inflated views as children of this ConstraintLayout, and the
        /// FindViewById lookups below depend on that.
        /// </summary>
        public ManageAccountItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.manage_account_item_view, this, true);
        }

        public string Title
        {
            get => TitleTextView.Text;
            set => TitleTextView.Text = value;
        }

        public string Subtitle
        {
            get => SubtitleTextView.Text;
            set => SubtitleTextView.Text = value;
        }

        /// <summary>
        /// The getter returns the stored flag rather than reading the view. The setter uses Gone
        /// rather than Invisible, so a hidden end icon takes up no space.
        /// </summary>
        public bool IsLinkIconVisible
        {
            get => _isLinkIconVisible;
            set
            {
                _isLinkIconVisible = value;
                EndDrawable.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public void SetStartDrawable(int drawableId)
        {
            StartDrawable.SetImageDrawable(ContextCompat.GetDrawable(Context, drawableId));
        }

        /// <summary>
        /// This only sets the image; whether the icon shows still depends on IsLinkIconVisible.
        /// </summary>
        public void SetOptionalEndDrawable(int drawableId)
        {
            EndDrawable.SetImageDrawable(ContextCompat.GetDrawable(Context, drawableId));
        }

        /// <summary>
        /// No member of this class makes the subtitle visible again once it is set to Gone.
        /// </summary>
        public void HideSubtitle()
        {
            SubtitleTextView.Visibility = ViewStates.Gone;
        }

        private AppCompatImageView StartDrawable => FindViewById<AppCompatImageView>(Resource.Id.start_drawable);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title);

        private TextView SubtitleTextView => FindViewById<TextView>(Resource.Id.subtitle);

        private AppCompatImageView EndDrawable => FindViewById<AppCompatImageView>(Resource.Id.end_drawable);
    }
}
