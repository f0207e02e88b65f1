/*
 * Maps a copying status to the drawable resource id of its icon, for use from bindings.
 */
using System;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class CopyingStatusToImageIdConverter : ValueConverter<CopyingStatus, int>
	{
		public static readonly CopyingStatusToImageIdConverter Instance = new CopyingStatusToImageIdConverter();

		private CopyingStatusToImageIdConverter()
		{
		}

		protected override int TypedConvert(CopyingStatus value, object parameter)
		{
			switch (value)
			{
				case CopyingStatus.Pending:
				{
					return Resource.Drawable.pending;
				}
				case CopyingStatus.Replicating:
				{
					return Resource.Drawable.user_black_32;
				}
				case CopyingStatus.Updating:
				{
					return Resource.Drawable.restart;
				}
				// Stopped and Stopping share the copy_off icon, so the view cannot tell these two
				// states apart by image.
				case CopyingStatus.Stopped:
				case CopyingStatus.Stopping:
				{
					return Resource.Drawable.copy_off;
				}
				// Any other status value throws ArgumentOutOfRangeException, which carries the
				// value that had no case.
				default:
				{
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
				}
			}
		}
	}
}
