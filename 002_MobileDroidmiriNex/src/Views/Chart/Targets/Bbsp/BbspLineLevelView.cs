/*
 * Shows one price level as a line on the chart. The view inflates its layout, finds the
 * PriceLineView inside it and binds that line's price, colours, panel context and background to
 * the level view model. The line and font colours follow the level type through converters. The
 * background combines the level type with the chart's configured background colour. ApplyStyles
 * sets the line parameters and a white font colour directly on the same PriceLineView.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;
using Mobile.Views;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp
{
    /// <summary>
    /// Name under which Android inflates this view from layout XML, so layouts referencing
    /// "mirinex.BbspLineLevelView" depend on it staying unchanged.
    /// </summary>
    [Register("mirinex.BbspLineLevelView")]
    public class BbspLineLevelView : BindableConstraintView<BbspLineLevelView, IBbspLevelViewModel>
    {
        /// <summary>
        /// This is looked up in the inflated layout on every access rather than cached, so it
        /// resolves only after the layout named by LayoutId has been inflated.
        /// </summary>
        private PriceLineView LineView => FindViewById<PriceLineView>(Resource.Id.LinePriceLineView);

        public BbspLineLevelView(Context context) : base(context, null)
        {
        }

        public BbspLineLevelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.bbsp_target_line_layout;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BbspLineLevelView, IBbspLevelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // BackgroundColor is named by a string literal in BindManyProperties, so the compiler
            // does not check it against PriceLineView, and renaming that property would not fail
            // the build here.
            bindingSet
                .BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.Price)
                .BindProperty(LineView, v => v.Color, vm => vm.LevelType, BbspTargetLevelTypeToLineColorConverter.Instance)
                .BindProperty(LineView, v => v.FontColor, vm => vm.LevelType, BbspTargetLevelTypeToLineFontColorConverter.Instance)
                .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindManyProperties(LineView, "BackgroundColor", BbspTargetLevelTypeToLineBackgroundColorCombiner.Instance,
                    vm => vm.LevelType, 
                    vm => vm.MainThreadChartColorsViewModel.Configuration.Background);
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();
            // The width comes back already in pixels and goes straight into LineParameters with a
            // transparent line colour.
            var width = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
            LineView.LineParameters = new LineParameters(Color.Transparent, width, 6);
            LineView.FontColor = Color.White;
        }
    }
}
