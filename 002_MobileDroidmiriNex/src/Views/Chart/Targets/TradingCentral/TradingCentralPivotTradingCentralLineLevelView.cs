/*
 * Line view for pivot levels. It binds the PriceLineView's price, line colour and panel context
 * from the wrapped level view model, and fills the line's background from the same LevelColor
 * through a nullable-colour converter. After the base styles it sets the font to white, which the
 * general line view does not do.
 */
using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    public class TradingCentralPivotTradingCentralLineLevelView : TradingCentralLineLevelViewBase
    {
        public TradingCentralPivotTradingCentralLineLevelView(Context context) : base(context)
        {
        }

        public TradingCentralPivotTradingCentralLineLevelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TradingCentralLineLevelViewBase, TradingCentralLevelWrapperViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.TradingCentralLevelViewModel.Price);
            bindingSet.BindProperty(LineView, v => v.Color, vm => vm.TradingCentralLevelViewModel.LevelColor, TargetLevelLineColorConverter.Instance);
            bindingSet.BindProperty(LineView, v => v.BackgroundColor, vm => vm.TradingCentralLevelViewModel.LevelColor, TargetLevelLineNullableColorConverter.Instance);
            bindingSet.BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            // Runs after base.ApplyStyles, so the white font is applied on top of the shared line
            // parameters rather than overwritten by them.
            LineView.FontColor = Android.Graphics.Color.White;
        }
    }
}
