/*
 * Trading Central target line on the chart: a sealed TradingCentralLineLevelViewBase whose
 * inherited LineView is bound to the wrapped level's price, color and panel context. After the
 * base styles are applied, the line's font color is forced to white.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    [Register("ctrader.TradingCentralTargetLineLevelView")]
    public sealed class TradingCentralTargetLineLevelView
        : TradingCentralLineLevelViewBase
    {
        /// <summary>
        /// Code-only constructor, forwarded unchanged to the base view.
        /// </summary>
        public TradingCentralTargetLineLevelView(Context context)
            : base(context)
        {
        }

        public TradingCentralTargetLineLevelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<TradingCentralLineLevelViewBase, TradingCentralLevelWrapperViewModel> bindingSet)
        {
            // The base bindings run first; these target-specific bindings are then added to the
            // same set.
            base.CreateBindings(bindingSet);

            // Color and BackgroundColor both come from the same LevelColor through two different
            // converters, one producing a plain color and one a nullable color. The panel context
            // uses the nullify-on-dispose binding.
            bindingSet.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.TradingCentralLevelViewModel.Price)
                .BindProperty(LineView, v => v.Color, vm => vm.TradingCentralLevelViewModel.LevelColor,
                    TargetLevelLineColorConverter.Instance)
                .BindProperty(LineView, v => v.BackgroundColor, vm => vm.TradingCentralLevelViewModel.LevelColor,
                    TargetLevelLineNullableColorConverter.Instance)
                .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
        }

        protected override void ApplyStyles()
        {
            // The base styles are applied first so that the white font color set next is not
            // overwritten by them.
            base.ApplyStyles();

            LineView.FontColor = Color.White;
        }
    }
}
