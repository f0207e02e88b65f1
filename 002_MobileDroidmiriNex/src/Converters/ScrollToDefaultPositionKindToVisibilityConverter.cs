/*
 * Shows the scroll-to-default control for every ScrollToDefaultPositionKind except Cancelled,
 * which hides it with Gone.
 */
using Android.Views;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ScrollToDefaultPositionKindToVisibilityConverter : ValueConverter<ScrollToDefaultPositionKind, ViewStates>
	{
		public static readonly ScrollToDefaultPositionKindToVisibilityConverter Instance = new ScrollToDefaultPositionKindToVisibilityConverter();

		private ScrollToDefaultPositionKindToVisibilityConverter()
		{
		}

		protected override ViewStates TypedConvert(ScrollToDefaultPositionKind value, object __)
		{
			// Only Cancelled is tested, so any other kind, including one added later, makes the
			// view visible.
			return value == ScrollToDefaultPositionKind.Cancelled ? ViewStates.Gone : ViewStates.Visible;
		}
	}
}
