/*
 * Shows a text label beside a round colour swatch and lets the user pick a new colour from a
 * palette. A tap on the swatch is handled only while the control is enabled and attached to a
 * window. It then asks the resolved IColorSelectionService, on the main-thread dispatcher, to show
 * the palette, passing this control and its current Color. Each assignment to Color repaints the
 * swatch with a newly built oval drawable and raises ColorChanged, whether it is made directly or
 * queued on the UI dispatcher through SetColorThreadSafe.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Extensions;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// The registered Java name lets layouts inflate the control by that name. Only the inflation
    /// constructor that takes attributes exists.
    /// </summary>
    [Register("ctrader.ColorSelectionControl")]
    public class ColorSelectionControl : FrameLayout, IColorOwner
    {
        /// <summary>
        /// Width of the swatch's ring, converted from dp to pixels each time a drawable is built.
        /// </summary>
        private const int BorderWidthInDp = 2;

        /// <summary>
        /// Each RGB channel of the ring colour is multiplied by this factor, so the ring is a
        /// darker shade of the fill while alpha is kept.
        /// </summary>
        private const float ColorFoggingFactor = 0.7F;

        private readonly TextView _editText;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly View _selectedColorView;
        private Color _color;

        public ColorSelectionControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Inflates the control's layout into this FrameLayout. The two FindViewById lookups
            // below depend on this having run first.
            LayoutInflater.From(context).Inflate(Resource.Layout.ColorSelectionControl, this, true);

            _editText = FindViewById<TextView>(Resource.Id.tpcs_edittext_text);
            _selectedColorView = FindViewById<View>(Resource.Id.tpcs_selected_color);
            _mainThreadDispatcher = Core.Framework.Extension.Application.Resolver.Instance.Resolve<IMainThreadDispatcher>();
        }

        public string Text
        {
            get => _editText.Text;
            set => _editText.Text = value;
        }

        public Color Color
        {
            get => _color;

            set
            {
                // There is no equality check, so assigning the same colour still rebuilds the
                // drawable and raises ColorChanged.
                _color = value;
                SetBackgroundColor(_color);
                // The event is raised with a null sender, so handlers cannot use the sender
                // argument to find this control.
                ColorChanged.Raise(null);
            }
        }

        [UsedImplicitly]
        public event EventHandler ColorChanged;

        public void SetColorThreadSafe(Color color)
        {
            // Queues the assignment on the UI dispatcher, so the drawable change and ColorChanged
            // run on the UI thread whatever thread calls this.
            Core.Framework.Extension.Application.Resolver.Instance.Resolve<IUIThreadDispatcher>()
                .ExecuteAsync(() => { Color = color; }, DispatcherPriority.Normal, PublicCancellationToken.None);
        }

        /// <summary>
        /// Enabled reads and writes only the inner text view and leaves the FrameLayout's own flag
        /// unchanged; OnColorClick checks this value.
        /// </summary>
        public override bool Enabled
        {
            get => _editText.Enabled;
            set => _editText.Enabled = value;
        }

        public void SetStyle(int style)
        {
            _editText.SetTextAppearanceCompat(Context, style);
        }

        private void OnColorClick(object sender, EventArgs e)
        {
            // Taps on a disabled control are ignored, so no palette opens.
            if (!Enabled)
            {
                return;
            }

            _mainThreadDispatcher.ExecuteAsync(
                () =>
                {
                    Core.Framework.Extension.Application.Resolver.Instance.Resolve<IColorSelectionService>()
                        .ShowColorPalette(this, Color);
                }, Core.Framework.Extension.Threading.DispatcherPriority.Normal, PublicCancellationToken.None);
        }

        private void SetBackgroundColor(Color color)
        {
            // Always builds the unselected form of the swatch.
            var backgroundDrawable = CreateDrawable(color.ToAndroidColor(), false);
            _selectedColorView.Background = backgroundDrawable;
        }

        private static Drawable CreateDrawable(Android.Graphics.Color color, bool selected)
        {
            var unselectedColorOval = new GradientDrawable();
            unselectedColorOval.SetShape(ShapeType.Oval);
            unselectedColorOval.SetColor(color.ToArgb());
            unselectedColorOval.SetStroke(BorderWidthInDp.ToPixels().ToInt(), MakeFoggedColor(color));

            // With scale factors of 1, the drawn size shrinks in proportion to the level. Level
            // 8000 out of 10000 draws the oval at 80% of the bounds, centred.
            var unselectedColor = new ScaleDrawable(unselectedColorOval, GravityFlags.Center, 1, 1);

            unselectedColor.SetLevel(8000);

            if (!selected)
            {
                return unselectedColor;
            }

            // The selected form lays an unfilled oval with the same ring, at full size, over the
            // scaled swatch, so a second ring appears around it.
            var selectedColorOval = new GradientDrawable();
            selectedColorOval.SetShape(ShapeType.Oval);
            selectedColorOval.SetStroke((int) BorderWidthInDp.ToPixels(), MakeFoggedColor(color));

            var selectedColor = new LayerDrawable(new Drawable[] {unselectedColor, selectedColorOval});

            return selectedColor;
        }

        private static Android.Graphics.Color MakeFoggedColor(Android.Graphics.Color color)
        {
            // Example: a channel value of 200 becomes 140. Results stay within 0 to 255 because
            // the factor is below 1.
            var red = Convert.ToByte(color.R * ColorFoggingFactor);
            var green = Convert.ToByte(color.G * ColorFoggingFactor);
            var blue = Convert.ToByte(color.B * ColorFoggingFactor);

            return new Android.Graphics.Color(red, green, blue, color.A);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The click handler exists only while the control is attached and is removed on
            // detach, so a detached control holds no subscription on its swatch.
            _selectedColorView.Click += OnColorClick;
        }

        protected override void OnDetachedFromWindow()
        {
            _selectedColorView.Click -= OnColorClick;
            base.OnDetachedFromWindow();
        }
    }
}
