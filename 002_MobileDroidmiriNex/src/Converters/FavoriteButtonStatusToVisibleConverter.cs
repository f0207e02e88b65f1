/*
 * Maps a favorite button status to a view visibility.
 */
using System;
using Android.Views;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Converters;

public sealed class FavoriteButtonStatusToVisibleConverter : ValueConverter<FavoriteButtonStatus, ViewStates>
{
	public static readonly FavoriteButtonStatusToVisibleConverter Instance = new();

	private FavoriteButtonStatusToVisibleConverter()
	{
	}

	protected override ViewStates TypedConvert(FavoriteButtonStatus value, object parameter)
	{
		// Hidden gives Gone rather than Invisible, so the button frees its space; any other enum
		// value, such as a cast integer with no name, throws ArgumentOutOfRangeException.
		return value switch
		{
			FavoriteButtonStatus.Hidden  => ViewStates.Gone,
			FavoriteButtonStatus.Visible => ViewStates.Visible,
			_ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
		};
	}
}
