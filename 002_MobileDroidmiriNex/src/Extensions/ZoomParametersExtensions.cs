/*
 * Reads the chart width density dimension in pixels from the resources and passes it to the
 * overload that takes a float.
 */
using Android.Content.Res;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Extensions;

#nullable enable

namespace Mobile.Droid.miriNex.Extensions
{
	public static class ZoomParametersExtensions
	{
		public static int GetIndexDistanceForVerticalGridLines(this IZoomParameters zoomParameters, Resources resources)
		{
			float dimension = resources.GetDimension(Resource.Dimension.chart_width_density);

			return zoomParameters.GetIndexDistanceForVerticalGridLines(dimension);
		}
	}
}
