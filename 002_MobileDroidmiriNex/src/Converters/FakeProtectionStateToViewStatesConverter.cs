/*
 * Makes a view visible only for the RealPosition protection state, and Gone for every other state.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Chart.Trades;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class FakeProtectionStateToViewStatesConverter : ValueConverter<ProtectionViewModelState, ViewStates>
	{
		public static readonly FakeProtectionStateToViewStatesConverter Instance = new FakeProtectionStateToViewStatesConverter();

		private FakeProtectionStateToViewStatesConverter()
		{
		}

		protected override ViewStates TypedConvert(ProtectionViewModelState value, object parameter)
		{
			return Convert(value);
		}

		/// <summary>
		/// Static, so layout code can apply the same rule without a binding; TypedConvert only
		/// forwards here, which keeps the two paths the same.
		/// </summary>
		public static ViewStates Convert(ProtectionViewModelState value)
		{
			return value == ProtectionViewModelState.RealPosition ? ViewStates.Visible : ViewStates.Gone;
		}
	}
}
