/*
 * Composite button that inflates an icon, a label and an inner Button into this LinearLayout and
 * configures them from XML attributes. The constructor reads the styled attributes, inflates the
 * layout, and then applies the icon, text, caps, line limit and horizontal padding. Clicks on the
 * inner Button are forwarded as clicks of this whole view only while it is attached to a window.
 * Enabled is mirrored onto the inner Button. Children are found by id on every access, and each
 * use is null-checked.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Mobile.Droid.miriNex.Extensions;
using System;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.ImageTextButton")]
    public sealed class ImageTextButton : LinearLayout
    {
        /// <summary>
        /// The constructor reads values from the typed array by their position in this array, so
        /// reordering entries changes which attribute each index reads.
        /// </summary>
        private static readonly int[] _attributes = new int[]
        {
            Resource.Attribute.icon,
            Android.Resource.Attribute.Text,
            Android.Resource.Attribute.PaddingStart,
            Android.Resource.Attribute.PaddingEnd,
            Android.Resource.Attribute.TextAllCaps,
            Android.Resource.Attribute.MaxLines
        };

        public ImageTextButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // The using block disposes the typed array after every value has been read and
            // applied.
            using (var typedArray = context.ObtainUnsortedStyledAttributes(attrs, _attributes))
            {
                var array = typedArray.Array;
                var imageDrawable = GetImageDrawable(context, array);
                var text = typedArray.GetText(0);
                // Missing values fall back to defaults: 0 pixels for the offsets, false for caps,
                // and int.MaxValue for the line limit, which leaves the number of lines
                // effectively unlimited.
                var offsetStart = typedArray.GetDimensionPixelOffset(3, 0);
                var offsetEnd = typedArray.GetDimensionPixelOffset(4, 0);
                var allCaps = typedArray.GetBoolean(2, false);
                int maxLines = typedArray.GetInteger(1, int.MaxValue);

                LayoutInflater.From(context)?.Inflate(Resource.Layout.ImageTextButton, this, true);

                SetImageDrawableIfNeeded(imageDrawable);

                if (TextView != null)
                {
                    TextView.Text = text;
                    TextView.SetAllCaps(allCaps);
                    TextView.SetMaxLines(maxLines);
                }

                // Only start and end padding come from attributes; top and bottom keep the
                // container's existing values. SetPaddingRelative swaps start and end in
                // right-to-left layouts.
                Container?.SetPaddingRelative(offsetStart, Container.PaddingTop, offsetEnd, Container.PaddingBottom);
            }
        }


        public override bool Enabled
        {
            get => base.Enabled;
            // Disabling this layout also disables the inner Button, which receives the actual
            // touches.
            set
            {
                base.Enabled = value;

                if (Button != null)
                {
                    Button.Enabled = value;
                }
            }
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

        /// <summary>
        /// A null drawable leaves whatever image the inflated layout already shows.
        /// </summary>
        private void SetImageDrawableIfNeeded(Drawable drawable)
        {
            if (drawable == null)
            {
                return;
            }

            ImageView?.SetImageDrawable(drawable);
        }


        private static Drawable GetImageDrawable(Context context, global::Android.Content.Res.TypedArray attributes)
        {
            // A resource id of 0 means no resource was given, so no drawable is loaded.
            var resourceId = attributes.GetResourceId(5, 0);

            if (resourceId == 0)
            {
                return null;
            }

            return ContextCompat.GetDrawable(context, resourceId);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            if (Button != null)
            {
                // The handler is added on attach and removed on detach, so repeated attach cycles
                // do not stack duplicate handlers and a detached view holds no subscription.
                Button.Click += OnClick;
            }
        }

        private void OnClick(object sender, EventArgs e)
        {
            // Re-raises the click on this view, so listeners attached to the ImageTextButton
            // itself fire.
            PerformClick();
        }

        protected override void OnDetachedFromWindow()
        {
            if (Button != null)
            {
                Button.Click -= OnClick;
            }

            base.OnDetachedFromWindow();
        }


        private TextView TextView => FindViewById<TextView>(Resource.Id.ImageTextButton_Text);

        private LinearLayout Container => FindViewById<LinearLayout>(Resource.Id.ImageTextButton_Container);

        private Button Button => FindViewById<Button>(Resource.Id.ImageTextButton_Button);

        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.ImageTextButton_Image);
    }
}
