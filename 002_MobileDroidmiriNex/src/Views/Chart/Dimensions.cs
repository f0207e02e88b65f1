/*
 * Supplies chart layout sizes from the application's Android dimension resources, read again on
 * every property access; GetDimension returns pixel values scaled for the current display, widened
 * here to double.
 */
using Android.Content.Res;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class Dimensions : IDimensions
    {
        private readonly Resources _resources;

        public Dimensions()
        {
            _resources = ApplicationContext.Instance.Resources;
        }

        public double IndicatorPanelVerticalPadding => _resources.GetDimension(Resource.Dimension.IndicatorPanelVerticalPadding);
        public double VerticalGridStep => _resources.GetDimension(Resource.Dimension.verticalGridStep);
    }
}
