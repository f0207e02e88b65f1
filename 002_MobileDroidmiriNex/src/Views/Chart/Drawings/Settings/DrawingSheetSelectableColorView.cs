/*
 * Draws a tappable color swatch whose background drawable is rebuilt from the view model's color
 * and selection state together. A combiner merges IsSelected and Color into one tuple, so a change
 * to either value rebuilds the background from both. A click runs the view model's SelectCommand.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Extensions;
namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    /// <summary>
    /// Represents a small view with color, which has 2 visible states:
    /// 1) "normal state" - simple circle with chosen color.
    /// 2) "selected state" - circle with color and outer accent ring.
    /// Used in Sheet Widget. In Figure Settings screen.
    /// </summary>
    public class DrawingSheetSelectableColorView : BindableView<DrawingSheetSelectableColorView, IColorViewModel>
    {
        /// <summary>
        /// Width in dp, converted to pixels for both the swatch edge and the selection ring.
        /// </summary>
        private const int BorderWidthInDp = 2;
        /// <summary>
        /// Each RGB channel is multiplied by this factor to get a darker edge color; since 255 ×
        /// 0.7 is below 255, the result always fits in a byte.
        /// </summary>
        private const float ColorFoggingFactor = 0.7f;

        public DrawingSheetSelectableColorView(Context context) : base(context, null)
        {
        }

        public DrawingSheetSelectableColorView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.widget_drawing_sheet_selectable_color;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DrawingSheetSelectableColorView, IColorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindClick(ColorIconView, vm => vm.SelectCommand)
                      .BindOneWayCombining(ColorIconView,
                                           (v, tuple) => v.Background = CreateColorRingDrawable(tuple.Item2.ToAndroidColor(), tuple.Item1),
                                           BooleanAndColorCombiner.Instance,
                                           vm => vm.IsSelected,
                                           vm => vm.Color);
        }

        #region Private members

        private static Drawable CreateColorRingDrawable(Color color, bool selected)
        {
            var colorCircleDrawable = new GradientDrawable();
            colorCircleDrawable.SetShape(ShapeType.Oval);
            colorCircleDrawable.SetColor(color.ToArgb());
            // The circle's own edge uses the darkened variant of its fill color.
            colorCircleDrawable.SetStroke(BorderWidthInDp.ToPixels().ToInt(), MakeFoggedColor(color));

            // With scale 1 and level 8000 of the 10000 maximum, the circle shrinks by 1 × (10000 −
            // 8000) / 10000 = 20% of its bounds, so it fills 80% centered and leaves room for the
            // ring.
            var c = new ScaleDrawable(colorCircleDrawable, GravityFlags.Center, 1, 1);
            c.SetLevel(8000);

            if (!selected)
            {
                return c;
            }

            // The ring has a stroke but no fill, so it stays transparent inside. Layered over the
            // shrunk circle at full bounds, it shows as an outer ring with a gap.
            var ringDrawable = new GradientDrawable();
            ringDrawable.SetShape(ShapeType.Oval);
            ringDrawable.SetStroke((int)BorderWidthInDp.ToPixels(), MakeFoggedColor(color));

            return new LayerDrawable(new Drawable[] { c, ringDrawable });
        }

        private static Color MakeFoggedColor(Color color)
        {
            // For example, a channel of 200 becomes 140 and 100 becomes 70, while alpha stays
            // unchanged.
            byte red = System.Convert.ToByte(color.R * ColorFoggingFactor);
            byte gr = System.Convert.ToByte(color.G * ColorFoggingFactor);
            byte blue = System.Convert.ToByte(color.B * ColorFoggingFactor);

            return new Color(red, gr, blue, color.A);
        }

        public bool DoNotMoveRegion => false;

        private View ColorIconView => FindViewById<View>(Resource.Id.sheetSelectableColorView_colorIcon);

        #endregion
    }
}
