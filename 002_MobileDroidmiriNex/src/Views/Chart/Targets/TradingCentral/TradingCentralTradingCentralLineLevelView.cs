/*
 * Line view for levels that are neither target nor pivot. Like the pivot view, it binds price,
 * line colour and panel context, but it takes its background from the chart colour configuration's
 * Background and converts it to an Android colour instead of using the level colour. It does not
 * override the font colour.
 */
using Android.Content;
using Android.Util;
using AndroidX.Core.Content;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    public class TradingCentralTradingCentralLineLevelView : TradingCentralLineLevelViewBase
    {
        public TradingCentralTradingCentralLineLevelView(Context context) : base(context)
        {
        }

        public TradingCentralTradingCentralLineLevelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TradingCentralLineLevelViewBase, TradingCentralLevelWrapperViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.TradingCentralLevelViewModel.Price);
            bindingSet.BindProperty(LineView, v => v.Color, vm => vm.TradingCentralLevelViewModel.LevelColor, TargetLevelLineColorConverter.Instance);
            // The background is driven by ColorsViewModel, so it changes with the chart's colour
            // configuration and not with the level.
            bindingSet.BindOneWay(LineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);
            bindingSet.BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
        }
    }
}
