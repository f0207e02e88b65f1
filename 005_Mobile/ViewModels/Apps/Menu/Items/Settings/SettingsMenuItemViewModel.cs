/*
 * A settings menu entry whose CultureName follows the current UI culture. It registers itself with
 * the culture notification service. On each change, delivered on the UI thread, it re-notifies
 * CultureName so bindings read the new name.
 */
using System;
using System.Globalization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Menu.Items.Settings
{
    /// <summary>
    /// The settings entry; its language flag follows the interface language.
    /// </summary>
    public sealed class SettingsMenuItemViewModel : ViewModelBase, ISettingsMenuItemViewModel, ICurrentCultureChangedUIThreadListener
    {
        public SettingsMenuItemViewModel(string title, Action execute, ICurrentCultureUIThreadNotificationService cultureNotificationService)
        {
            Title = title;
            Command = new MobileCommand(execute);
            cultureNotificationService.CurrentCultureChangedEvent.AddListener(this);
        }

        public string Title { get; }

        public IMobileCommand Command { get; }

        /// <summary>
        /// Qualified because the property's own name hides the enum type inside this class.
        /// </summary>
        public MenuIconType? MenuIconType => Services.Navigation.MenuIconType.Settings;

        /// <summary>
        /// Read fresh on every get, e.g. after a switch to German it yields de-DE.
        /// </summary>
        public string CultureName => CultureInfo.CurrentUICulture.Name;

        public void OnCurrentCultureChangedInUIThread()
        {
            RaisePropertyChanged(nameof(CultureName));
        }
    }
}
