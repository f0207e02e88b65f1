/*
 * Fills its padded area with a color field for MainColor: a horizontal gradient from white to
 * MainColor, multiplied by a vertical gradient from white to black. Setting MainColor asks for a
 * redraw, and each Draw builds a new Paint from the current color and bounds.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

using Mobile.Droid.miriNex.Extensions;

using Core.Framework.Extension.System;

using JetBrains.Annotations;

using Color = Android.Graphics.Color;
using MainColorValue = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    [Register("ctrader.ColorAreaView")]
    public sealed class ColorAreaView : View
    {
        private MainColorValue _mainColor;

        public ColorAreaView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // A software layer is used so the ComposeShader of two LinearGradients renders; older
            // hardware-accelerated pipelines cannot compose two shaders of the same type.
            SetLayerType(LayerType.Software, null!);
        }

        public MainColorValue MainColor
        {
            get => _mainColor;
            [UsedImplicitly]
            set
            {
                // Skipping equal values avoids a needless redraw.
                if (_mainColor == value)
                    return;

                _mainColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The drawn rectangle is the view bounds with the padding on each side removed.
        /// </summary>
        private int AreaBottom => Height - PaddingBottom;

        private int AreaEnd => Width - PaddingEnd;

        private int AreaTop => PaddingTop;

        private int AreaStart => PaddingStart;

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);

            float left = AreaStart;
            float top = AreaTop;
            float right = AreaEnd;
            float bottom = AreaBottom;

            using Paint paint = CreateMainGradientPaint(left, top, right, bottom);
            canvas.DrawRect(left, top, right, bottom, paint);
        }

        private Paint CreateMainGradientPaint(float left, float top, float right, float bottom)
        {
            Paint paint = new();

            paint.SetStyle(Paint.Style.Fill);

            // gradient1 runs from MainColor at the right to white at the left, and gradient2 from
            // white at the top to black at the bottom. Multiply gives MainColor at the top-right,
            // white at the top-left and black along the bottom; halfway down the right edge, each
            // channel of MainColor is halved.
            LinearGradient gradient1 = new(right, top, left, top, MainColor.ToAndroidColor(), Color.White, Shader.TileMode.Clamp);
            LinearGradient gradient2 = new(left, top, left, bottom, Color.White, Color.Black, Shader.TileMode.Clamp);

            paint.SetShader(new ComposeShader(gradient1, gradient2, PorterDuff.Mode.Multiply));

            return paint;
        }
    }
}
