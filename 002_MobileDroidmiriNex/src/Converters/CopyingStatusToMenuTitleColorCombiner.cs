/*
 * Combines a copying status with an isCollateralOver flag into the resolved Android Color for a
 * menu title. Each branch turns a color resource id into a Color through ColorFromResourceId.
 */
using System;
using Android.Graphics;
using MvvmCross.Binding.Combiners;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class CopyingStatusToMenuTitleColorCombiner : MvxValueCombiner<CopyingStatus, bool, Color>
	{
		public static readonly CopyingStatusToMenuTitleColorCombiner Instance = new CopyingStatusToMenuTitleColorCombiner();

		private CopyingStatusToMenuTitleColorCombiner()
		{
		}

		protected override Color Convert(CopyingStatus copyingStatus, bool isCollateralOver)
		{
			switch (copyingStatus)
			{
				// Pending and Stopped behave alike: gray when collateral is over and blue
				// otherwise, so Pending with false gives blue.
				case CopyingStatus.Pending:
				{
					return isCollateralOver ? Resource.Color.gray_menu_title.ColorFromResourceId() : Resource.Color.blue.ColorFromResourceId();
				}
				case CopyingStatus.Stopped:
				{
					return isCollateralOver ? Resource.Color.gray_menu_title.ColorFromResourceId() : Resource.Color.blue.ColorFromResourceId();
				}
				// Replicating is always gray, and Stopping and Updating are always red, whatever
				// the flag says.
				case CopyingStatus.Replicating:
				{
					return Resource.Color.gray_menu_title.ColorFromResourceId();
				}
				case CopyingStatus.Stopping:
				{
					return Resource.Color.red.ColorFromResourceId();
				}
				case CopyingStatus.Updating:
				{
					return Resource.Color.red.ColorFromResourceId();
				}
				default:
				{
					// Any other status throws ArgumentOutOfRangeException without a parameter name
					// or value.
					throw new ArgumentOutOfRangeException();
				}
			}
		}
	}
}
