/*
 * Inflates a small layout with a text view and an image view into a FrameLayout and exposes their
 * text, text color and image tint as properties. Each property looks its child view up by id on
 * every access, and the color getters return the default color instead of the current value.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.ClickableArea")]
    public sealed class ClickableArea : FrameLayout
    {
        public ClickableArea(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            var inflater = LayoutInflater.From(Context);
            // If no inflater is available nothing is inflated, and the Text getter then returns
            // null because the lookup finds no view.
            inflater?.Inflate(Resource.Layout.ClickableAreaLayout, this, true);
        }

        public string Text
        {
            get => TextView?.Text;
            
            set
            {
                if (TextView != null)
                {
                    TextView.Text = value;
                }
            }
        }
        
        public Color ImageTintColor
        {
            // Returns default rather than the applied tint, so this property is effectively
            // write-only.
            get => default;

            [UsedImplicitly]
            set => ImageViewCompat.SetImageTintList(ImageView, ColorStateList.ValueOf(value));
        }

        public Color TextColor
        {
            get => default;

            [UsedImplicitly]
            set => TextView?.SetTextColor(value);
        }

        /// <summary>
        /// Looked up on each access instead of cached, so it reflects the current children of this
        /// view.
        /// </summary>
        private TextView TextView => FindViewById<TextView>(Resource.Id.ClickableArea_Txt);

        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.ClickableArea_Img);
    }
}
