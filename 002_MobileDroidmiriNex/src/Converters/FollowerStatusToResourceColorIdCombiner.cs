/*
 * Combines a follower status with an isCollateralOver flag into a color resource id, not a
 * resolved Color, for a binding with two sources.
 */
using System;
using MvvmCross.Binding.Combiners;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Common.Domain.Copy.Followers;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class FollowerStatusToResourceColorIdCombiner : MvxValueCombiner<FollowerStatus, bool, int>
	{
		public static readonly FollowerStatusToResourceColorIdCombiner Instance = new FollowerStatusToResourceColorIdCombiner();

		private FollowerStatusToResourceColorIdCombiner()
		{
		}

		protected override int Convert(FollowerStatus copyingStatus, bool isCollateralOver)
		{
			switch (copyingStatus)
			{
				// Stopped depends on the flag: gray when collateral is over and blue otherwise.
				case FollowerStatus.Stopped:
				{
					return isCollateralOver ? Resource.Color.gray_menu_title : Resource.Color.blue;
				}
				case FollowerStatus.Replicating:
				{
					return Resource.Color.gray_menu_title;
				}
				// Updating and Stopping both give red, while Replicating gives gray whatever the
				// flag says.
				case FollowerStatus.Updating:
				{
					return Resource.Color.red;
				}
				case FollowerStatus.Stopping:
				{
					return Resource.Color.red;
				}
				// Any status not listed above throws ArgumentOutOfRangeException.
				default:
				{
					throw new ArgumentOutOfRangeException();
				}
			}
		}
	}
}
