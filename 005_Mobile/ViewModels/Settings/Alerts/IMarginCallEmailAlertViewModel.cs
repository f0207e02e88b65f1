using System.Collections.Generic;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.ViewModels.Settings.Alerts
{
    /// <summary>
    /// A margin call alert: sent when the account's margin level falls to the selected level.
    /// </summary>
    public interface IMarginCallEmailAlertViewModel : IPushAndEmailAlertViewModel
    {
        IReadOnlyList<MarginLevel> DefaultMarginLevels { get; }

        MarginLevel SelectedMarginLevel { get; set; }
    }
}
