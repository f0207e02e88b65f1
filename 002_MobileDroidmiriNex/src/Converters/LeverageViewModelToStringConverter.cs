/*
 * Renders a leverage view model as text through its own ToString, so the displayed format is
 * whatever that override produces. The parameter is unused.
 */
using Mobile.ViewModels.CreateAccount;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public class LeverageViewModelToStringConverter : ValueConverter<LeverageViewModel, string>
	{
		public static readonly LeverageViewModelToStringConverter Instance = new LeverageViewModelToStringConverter();

		private LeverageViewModelToStringConverter()
		{
		}

		protected override string TypedConvert(LeverageViewModel value, object parameter)
		{
			return value.ToString();
		}
	}
}
