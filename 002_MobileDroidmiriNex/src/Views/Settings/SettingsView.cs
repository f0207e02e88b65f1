/*
 * Settings screen as a full-screen tabbed fragment, adding nothing to its base.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Settings;

namespace Mobile.Droid.miriNex.Views.Settings
{
    public class SettingsView : BaseFullScreenTabbedFragment<SettingsViewModel>
    {
    }
}
