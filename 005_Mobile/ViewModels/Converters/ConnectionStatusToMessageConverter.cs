/*
 * Picks the connection panel's text for each status; the panel text is empty for any status
 * without its own message.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ActionBar;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// The text of the connection panel; empty while connected.
    /// </summary>
    public sealed class ConnectionStatusToMessageConverter : ValueConverter<ConnectionStatusType, string>
    {
        public static readonly ConnectionStatusToMessageConverter Instance = new ConnectionStatusToMessageConverter();

        protected override string TypedConvert(ConnectionStatusType value, object parameter)
        {
            switch (value)
            {
                case ConnectionStatusType.ConnectionProblems:
                    return MobileStrings.NoConnectionView_Connecting;
                case ConnectionStatusType.OldVersion:
                    // An outdated app gets a fixed request to update.
                    return "This version of the app is out of date. Please update it.";
                default:
                    // A connected state and any unlisted status give empty text, so nothing shows.
                    return string.Empty;
            }
        }
    }
}
