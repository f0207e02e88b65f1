/*
 * A LinearLayout that inflates a layout holding an image, a text view and a button, and fills them
 * from XML attributes. The constructor reads the attributes first, then inflates, then applies the
 * stored values to the child views. While attached, clicks on the inner button are forwarded as
 * clicks on this view through PerformClick, so click listeners set on the composite fire. The
 * handler is removed on detach. Setting Enabled is mirrored onto the inner button.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Mobile.Droid.miriNex.Extensions;
using JetBrains.Annotations;
using System;

namespace Mobile.Droid.miriNex.Views.CId
{
    [Register("mirinex.DrawableImageAndTextButton")]
    public class DrawableImageAndTextButton : LinearLayout
    {
        private int _backgroundDrawableId;
        private int _drawableId;
        private string _text;

        /// <summary>
        /// Order matters: SetupControls needs both the stored attribute values and the inflated
        /// children.
        /// </summary>
        public DrawableImageAndTextButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ReadAttributes(context, attrs);

            Inflate(context, Resource.Layout.shared_view_drawable_image_and_text_button, this);
            SetupControls(context);
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;
                // Keeps the inner button's clickability in step with this view.
                Button.Enabled = value;
            }
        }

        /// <summary>
        /// Reads and writes the TextView directly; _text is used only once, during setup.
        /// </summary>
        public string Text
        {
            [UsedImplicitly]
            get => TextView.Text;
            set => TextView.Text = value;
        }

        private void ReadAttributes(Context context, IAttributeSet attrs)
        {
            // The TypedArray is disposed when the method ends, so all values are copied into
            // fields here. Missing resource attributes give 0, and a missing text gives null.
            using var styledAttributes = context.ObtainUnsortedStyledAttributes(attrs,
                new[] { Android.Resource.Attribute.Drawable, Android.Resource.Attribute.Text, Resource.Attribute.buttonDrawable });
            _drawableId = styledAttributes.GetResourceId(1, 0);
            _text = styledAttributes.GetText(0);
            _backgroundDrawableId = styledAttributes.GetResourceId(2, 0);
        }

        private void SetupControls(Context context)
        {
            ImageView.SetImageDrawable(GetImageDrawable(context));
            TextView.Text = _text;
            TextView.SetAllCaps(true);

            // 0 means no buttonDrawable was given, so the layout's own button background is kept.
            if (_backgroundDrawableId != 0)
            {
                Button.SetBackgroundResource(_backgroundDrawableId);
            }
        }

        private Drawable GetImageDrawable(Context context)
        {
            return ContextCompat.GetDrawable(context, _drawableId);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Subscribing on attach and unsubscribing on detach keeps repeated attach cycles from
            // adding duplicate handlers.
            Button.Click += OnClick;
        }

        protected override void OnDetachedFromWindow()
        {
            Button.Click -= OnClick;
            base.OnDetachedFromWindow();
        }

        private void OnClick(object sender, EventArgs e)
        {
            PerformClick();
        }

        /// <summary>
        /// Each child accessor runs FindViewById on every access instead of caching the view.
        /// </summary>
        private TextView TextView => FindViewById<TextView>(Resource.Id.shared_drawableImageAndText_text);

        private Button Button => FindViewById<Button>(Resource.Id.drawableImageAndText_button);

        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.shared_drawableImageAndText_image);
    }
}
