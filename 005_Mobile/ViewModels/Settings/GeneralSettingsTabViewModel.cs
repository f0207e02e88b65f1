/*
 * Backs the general settings tab: most properties read their source on each get and write back
 * through a service or the settings storage, raising change events by hand. A one-second timer
 * pushes UserTime updates to the UI thread, and a culture change event rebuilds the language list.
 * Dispose must be called to stop both.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Common.Domain.Localization;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Settings.Language;

namespace Mobile.ViewModels.Settings
{
    /// <summary>
    /// General settings: the time zone the user's times are shown in (with that time, kept current; the profile keeps it), the app's
    /// language, the connection status panel, the spark charts' period and the app's version.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(GeneralSettingsTabViewModel))]
    public sealed class GeneralSettingsTabViewModel : ViewModelBase, ITabViewModel, ITitleProvider, IDisposable
    {
        /// <summary>
        /// Read through IsStatusPanelShown, which defaults to true, so a user who never chose sees
        /// the panel.
        /// </summary>
        private const string ShowStatusPanelKey = "Settings.ShowStatusPanel";
        private readonly IPlatformSpecificSettingsStorage _storage;
        private readonly UserTimeService _userTimeService;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ICurrentCultureSwitchService _cultureSwitchService;
        private readonly Timer _clock;

        public GeneralSettingsTabViewModel(IPlatformSpecificSettingsStorage storage, UserTimeService userTimeService,
                                           ICurrentCultureService currentCultureService, ICurrentCultureSwitchService cultureSwitchService,
                                           IApplicationThreeComponentVersionService versionService, SparkChartSettingsViewModel sparkChartSettingsViewModel,
                                           IUIThreadDispatcher dispatcher)
        {
            _storage = storage;
            _userTimeService = userTimeService;
            _currentCultureService = currentCultureService;
            _cultureSwitchService = cultureSwitchService;
            Version = versionService.Version;
            SparkChartSettingsViewModel = sparkChartSettingsViewModel;
            // Half-hour steps from UTC-12 to UTC+14, and the kept offset should it fall between them (e.g. +05:45).
            TimezoneOffsets = Enumerable.Range(-24, 53).Select(halfHours => TimeSpan.FromMinutes(halfHours * 30))
                .Append(TimezoneOffset).Distinct().OrderBy(offset => offset).ToList();

            Languages = CreateLanguages();
            _currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;
            // The timer calls back on a thread pool thread, first after one second and then every
            // second, so the change event is dispatched to the UI thread.
            _clock = new Timer(_ => dispatcher.ExecuteAsync(() => RaisePropertyChanged(nameof(UserTime))), null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
        }

        public string Title => "General";

        /// <summary>
        /// UtcNow shifted by the offset; e.g. 10:00 UTC with an offset of +02:00 shows 12:00.
        /// </summary>
        public DateTime UserTime => DateTime.UtcNow + TimezoneOffset;

        public IReadOnlyList<TimeSpan> TimezoneOffsets { get; }

        public TimeSpan TimezoneOffset
        {
            get => _userTimeService.UserTimeOffset;
            set
            {
                // The getter reads UserTimeOffset while the setter writes TimezoneShift; an
                // unchanged value writes nothing and raises nothing.
                if (value == TimezoneOffset)
                {
                    return;
                }

                _userTimeService.TimezoneShift = value;
                RaisePropertyChanged();
                // UserTime depends on the offset, so its change is raised as well.
                RaisePropertyChanged(nameof(UserTime));
            }
        }

        public IReadOnlyList<ILanguageViewModel> Languages { get; private set; }

        public ILanguageViewModel SelectedLanguage
        {
            // The language marked IsSelected when the list was built, or null if none is marked.
            get => Languages.FirstOrDefault(language => language.IsSelected);
            set
            {
                if (value == null || value.IsSelected)
                {
                    return;
                }

                // Raises nothing itself; the list and selection update when CurrentCultureChanged
                // reaches OnCurrentCultureChanged.
                _cultureSwitchService.SwitchTo(value.CultureName);
            }
        }

        public bool ShowStatusPanel
        {
            // Read from storage on each get.
            get => IsStatusPanelShown(_storage);
            set
            {
                if (value == ShowStatusPanel)
                {
                    return;
                }

                _storage.WriteBoolean(ShowStatusPanelKey, value);
                RaisePropertyChanged();
            }
        }

        public SparkChartSettingsViewModel SparkChartSettingsViewModel { get; }

        /// <summary>Whether the connection status panel shows: on until the user turns it off.</summary>
        public static bool IsStatusPanelShown(IPlatformSpecificSettingsStorage storage) => storage.ReadBoolean(ShowStatusPanelKey, true);

        public string Version { get; }

        public void Dispose()
        {
            // Without this, the timer keeps firing and the culture service's event keeps a
            // reference to this tab.
            _clock.Dispose();
            _currentCultureService.CurrentCultureChanged -= OnCurrentCultureChanged;
        }

        private IReadOnlyList<ILanguageViewModel> CreateLanguages()
        {
            // A phone culture the app has no texts for (or the invariant one) shows its texts in the same language, else in English.
            string current = _currentCultureService.GetCurrentCultureName();
            // The culture is picked by exact name first, then by two-letter language; e.g. with no
            // app culture named de-AT but one whose language is de, that one is marked.
            string language = CultureInfo.GetCultureInfo(current).TwoLetterISOLanguageName;
            CultureInfo shown = AppLanguages.All.FirstOrDefault(culture => culture.Name == current)
                ?? AppLanguages.All.FirstOrDefault(culture => culture.TwoLetterISOLanguageName == language) ?? AppLanguages.All[0];
            // Only the culture chosen above is marked, compared by reference, since CultureInfo
            // has no == overload.
            return AppLanguages.All.Select(culture => (ILanguageViewModel)new LanguageViewModel(culture, culture == shown)).ToList();
        }

        private void OnCurrentCultureChanged()
        {
            // New LanguageViewModel instances replace the old ones, so changes to both the list
            // and the selection are raised for bindings to read again.
            Languages = CreateLanguages();
            RaisePropertyChanged(nameof(Languages));
            RaisePropertyChanged(nameof(SelectedLanguage));
        }
    }
}
