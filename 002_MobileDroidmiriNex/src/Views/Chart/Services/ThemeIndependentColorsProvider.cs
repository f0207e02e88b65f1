/*
 * Reads the negative and positive accent colours from the application resources once, at
 * construction. It converts them with ToPclColor so later reads return the stored values without
 * touching resources.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.Droid.miriNex.Views.Chart.Services
{
	public class ThemeIndependentColorsProvider : IThemeIndependentColorsProvider
	{
		public ThemeIndependentColorsProvider()
		{
			var appContext = ApplicationContext.Instance;
			var resources = appContext.Resources;
			NegativeAccent = resources.GetColor(Resource.Color.accent_negative).ToPclColor();
			PositiveAccent = resources.GetColor(Resource.Color.accent_positive).ToPclColor();
		}

		public Core.Framework.Extension.System.Color NegativeAccent { get; }
		public Core.Framework.Extension.System.Color PositiveAccent { get; }
	}
}
