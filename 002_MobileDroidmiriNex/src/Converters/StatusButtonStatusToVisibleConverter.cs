/*
 * Maps a status button's two-valued status to Android view visibility.
 */
using System;
using Android.Views;
using Mobile.ViewModels.Symbols.Trade;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class StatusButtonStatusToVisibleConverter : ValueConverter<StatusButtonStatus, ViewStates>
    {
        private StatusButtonStatusToVisibleConverter()
        {
        }

        protected override ViewStates TypedConvert(StatusButtonStatus value, object parameter)
        {
            // Invisible maps to Gone, not ViewStates.Invisible, so the button frees its layout
            // space. Any value other than the two cases throws ArgumentOutOfRangeException.
            switch (value)
            {
                case StatusButtonStatus.Invisible:
                    return ViewStates.Gone;

                case StatusButtonStatus.Visible:
                    return ViewStates.Visible;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Sole instance; the private constructor forces callers to use it.
        /// </summary>
        public static readonly StatusButtonStatusToVisibleConverter Instance = new StatusButtonStatusToVisibleConverter();
    }
}
