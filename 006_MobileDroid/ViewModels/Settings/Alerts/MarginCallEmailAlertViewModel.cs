/*
 * Extends the push and e-mail alert view model with the list of levels offered and the selected
 * level, raised through SetProperty. The owner watches that change to write the level to the
 * server.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// A margin call alert with the margin level it fires at, picked from the default levels.
    /// </summary>
    public class MarginCallEmailAlertViewModel : EmailAlertViewModel, IMarginCallEmailAlertViewModel
    {
        private MarginLevel _selectedMarginLevel;

        public MarginCallEmailAlertViewModel(string title, IReadOnlyList<MarginLevel> defaultMarginLevels, MarginLevel selectedMarginLevel, bool isPushNotificationsEnabled)
            : base(title, isPushNotificationsEnabled, false)
        {
            DefaultMarginLevels = defaultMarginLevels;
            // May be null, and the owner passes null, so no level is shown until one is set.
            _selectedMarginLevel = selectedMarginLevel;
        }

        public IReadOnlyList<MarginLevel> DefaultMarginLevels { get; }

        public MarginLevel SelectedMarginLevel
        {
            get => _selectedMarginLevel;
            set => SetProperty(ref _selectedMarginLevel, value);
        }
    }
}
