/*
 * Draws one round colour swatch and forwards taps to the select command, with its fill colour and
 * selection ring following an IColorViewModel through MvvmCross bindings. Border colour, border
 * width and selection padding are read once from XML attributes. Setting CircleColor or IsSelected
 * only requests a redraw. Draw then rebuilds the geometry from the current size each time and
 * fetches its paints from PaintCache.
 */
namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    using System;
    using Android.Graphics;
    using Android.Runtime;
    using Android.Util;
    using Core.Framework.Extension.System;
    using JetBrains.Annotations;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.miriNex.Services.Cache;
    using Mobile.ViewModels.Controls.ColorPicker;
    using global::MvvmCross.Binding.BindingContext;
    using global::MvvmCross.Platform.Core;
    using Color = Core.Framework.Extension.System.Color;
    using Paint = Android.Graphics.Paint;

    [Register("mirinex.ColorCircleView")]
    public sealed class ColorCircleView : BindableViewWithoutLayout<ColorCircleView,
        IColorViewModel>
    {
        private readonly Android.Graphics.Color _borderColor;
        private readonly float _borderWidth;
        private readonly float _selectionPadding;
        private Color _circleColor;
        private bool _isSelected;

        public ColorCircleView(Android.Content.Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Attributes missing from the XML fall back to 0, which gives a transparent border and
            // zero widths; the typed array is disposed when the constructor ends.
            using var attributes = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ColorCircleView);
            _borderColor = attributes.GetColor(Resource.Styleable.ColorCircleView_borderColor, 0);
            _borderWidth = attributes.GetDimension(Resource.Styleable.ColorCircleView_borderWidth, 0);
            _selectionPadding = attributes.GetDimension(Resource.Styleable.ColorCircleView_selectionPadding, 0);
        }

        [UsedImplicitly]
        public Color CircleColor
        {
            get => _circleColor;
            set
            {
                // Equal values return early, so a binding that re-sends the same colour causes no
                // redraw; IsSelected below behaves the same way.
                if (_circleColor == value)
                {
                    return;
                }

                _circleColor = value;

                Invalidate();
            }
        }

        [UsedImplicitly]
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;

                Invalidate();
            }
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ColorCircleView, IColorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindProperty(this, view => view.CircleColor, model => model.Color)
                .BindProperty(this, view => view.IsSelected, model => model.IsSelected)
                .BindClickAndEnability(this, model => model.SelectCommand);
        }

        private Paint CreateOutlinePaint()
        {
            // Cached paints are fetched by key and are not disposed here, unlike the per-draw
            // paints in ColorScaleView.
            var key = new Mobile.Views.Canvas.PaintKey(_borderColor.ToPclColor(), _borderWidth);

            return PaintCache.Instance.GetImmutablePaint(key);
        }

        private Paint CreateFillPaint()
        {
            // The key is built from the current CircleColor, so each distinct colour maps to its
            // own cached fill paint.
            var key = new Mobile.Views.Canvas.PaintKey(CircleColor, 0f, Mobile.Views.Canvas.FillType.Fill, true, 0f, default, null, false);

            return PaintCache.Instance.GetImmutablePaint(key);
        }

        public override void Draw(Canvas canvas)
        {
            int w = Width / 2;
            int h = Height / 2;
            // The smaller side is used as a diameter. For 100 by 80 with border 4 and padding 6,
            // outerRadius is 40 - 2 = 38, innerRadius is 40 - 6 - 2 = 32, and the fill circle
            // below gets 32 - 2 = 30.
            var radius = (float)Math.Min(Width, Height);
            float outerRadius = radius / 2 - _borderWidth / 2;
            float innerRadius = radius / 2 - _selectionPadding - _borderWidth / 2;

            Paint fillPaint = CreateFillPaint();
            Paint outlinePaint = CreateOutlinePaint();

            // The fill is shrunk by half a border width so that, with a stroke of _borderWidth
            // centred on innerRadius, it reaches the ring's inner edge instead of lying under the
            // ring.
            canvas.DrawCircle(w, h, innerRadius - _borderWidth / 2f, fillPaint);
            canvas.DrawCircle(w, h, innerRadius, outlinePaint);

            if (IsSelected)
            {
                // The selection ring sits half a border width inside the view edge, so its stroke
                // is not clipped by the bounds.
                canvas.DrawCircle(w, h, outerRadius, outlinePaint);
            }
        }
    }
}
