/*
 * Turns a connection status into a view visibility, so an indicator shows only while the status is
 * something other than ConnectedOk.
 */
using Android.Views;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Controls.ActionBar;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ConnectionStatusToVisibilityConverter : ValueConverter<ConnectionStatusType, ViewStates>
	{
		public static readonly ConnectionStatusToVisibilityConverter Instance = new ConnectionStatusToVisibilityConverter();

		private ConnectionStatusToVisibilityConverter()
		{
		}

		protected override ViewStates TypedConvert(ConnectionStatusType value, object parameter)
		{
			// ConnectedOk hides the view with Gone, which frees its layout space;
			// ConnectionProblems and OldVersion show it; any other value throws
			// ArgumentOutOfRangeException, so a new status must be added here.
			switch (value)
			{
				case ConnectionStatusType.ConnectedOk:
				{
					return ViewStates.Gone;
				}
				case ConnectionStatusType.ConnectionProblems:
				case ConnectionStatusType.OldVersion:
				{
					return ViewStates.Visible;
				}
				default:
				{
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
				}
			}
		}
	}
}
