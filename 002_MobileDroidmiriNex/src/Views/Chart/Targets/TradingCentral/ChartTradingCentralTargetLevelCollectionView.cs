/*
 * Chart overlay control that hosts one child view per level wrapper view model and picks the
 * child's type from the wrapper's runtime type. Target wrappers get the composite target view,
 * pivot wrappers the pivot line view, and anything else the plain line view. Each child is created
 * in code with the wrapper as its DataContext.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    [Register("ctrader.ChartTradingCentralTargetLevelCollectionView")]
    public class ChartTradingCentralTargetLevelCollectionView : LayeredItemsControl<TradingCentralLevelWrapperViewModel>
    {
        public ChartTradingCentralTargetLevelCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Target is tested before pivot; a null wrapper or any other subtype falls through to the
        /// plain line view with that value as DataContext.
        /// </summary>
        protected override View CreateViewByViewModel(TradingCentralLevelWrapperViewModel wrapperViewModel)
        {
            if (wrapperViewModel is TradingCentralTargetLevelWrapperViewModel targetLevelWrapperViewModel)
            {
                return new TradingCentralTargetLevelView(Context) { DataContext = targetLevelWrapperViewModel };
            }

            if (wrapperViewModel is TradingCentralPivotLevelWrapperViewModel pivotLevelWrapperViewModel)
            {
                return new TradingCentralPivotTradingCentralLineLevelView(Context) { DataContext = pivotLevelWrapperViewModel };
            }

            return new TradingCentralTradingCentralLineLevelView(Context) { DataContext = wrapperViewModel };
        }
    }
}
