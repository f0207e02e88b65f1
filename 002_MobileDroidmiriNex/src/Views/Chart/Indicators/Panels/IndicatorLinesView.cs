/*
 * Picks, for each indicator line view model in the layered control, the view that draws it.
 * Histogram and points styles get their own views, and every other style falls back to a solid
 * line.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Lines;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
    /// <summary>
    /// Layered control that draws every indicator line of a panel with the view of its style.
    /// </summary>
    [Register("mirinex.IndicatorLinesView")]
    public class IndicatorLinesView : LayeredItemsControl<IIndicatorLineViewModel>
    {
        public IndicatorLinesView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override View CreateViewByViewModel(IIndicatorLineViewModel viewModel)
        {
            // The style is read once, when the view for that view model is created.
            switch (viewModel.Line.Style)
            {
                case IndicatorLineStyle.Histogram:
                    return new HistogramLineView(Context, viewModel);
                case IndicatorLineStyle.Points:
                    return new PointsLineView(Context, viewModel);
                default:
                    return new SolidLineView(Context, viewModel);
            }
        }
    }
}
