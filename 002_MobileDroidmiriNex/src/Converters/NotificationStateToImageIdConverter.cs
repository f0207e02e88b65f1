/*
 * Maps a popup notification state to an image id through a private switch. Stop and MaximumStop
 * share one image, and any state not listed throws.
 */
using System;
using Common.Domain.PopupNotifications;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class NotificationStateToImageIdConverter : ValueConverter<PopupNotificationState, int>
    {
        public static readonly NotificationStateToImageIdConverter Instance = new NotificationStateToImageIdConverter();

        protected override int TypedConvert(PopupNotificationState value, object parameter)
        {
            return Convert(value);
        }

        private static int Convert(PopupNotificationState value)
        {
            switch (value)
            {
                case PopupNotificationState.PartialStop:
                    return 2131165850;

                // MaximumStop falls through to the Stop image.
                case PopupNotificationState.MaximumStop:
                case PopupNotificationState.Stop:
                    return 2131165849;

                case PopupNotificationState.PriceAlert:
                    return 2131165990;

                case PopupNotificationState.PendingOrderExpired:
                    return 2131165858;

                // An unexpected state raises ArgumentOutOfRangeException carrying the offending
                // value, so adding a state to PopupNotificationState requires a case here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
