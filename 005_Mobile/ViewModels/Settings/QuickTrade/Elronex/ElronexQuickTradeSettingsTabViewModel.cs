/*
 * A quick trade settings tab that adds one switch, the market order flag, to the stop loss, take
 * profit and mode settings of its base. It keeps no state of its own and reads and writes the flag
 * directly through the settings service.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.CId.EmailAlerts;
using Core.Container.Attributes;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Settings.QuickTrade.Elronex
{
    [Export(InstanceKind.MultiInstance, typeof(ElronexQuickTradeSettingsTabViewModel))]
    public sealed class ElronexQuickTradeSettingsTabViewModel : QuickTradeSettingsTabViewModelBase, IElronexQuickTradeSettingsTabViewModel
    {
        public ElronexQuickTradeSettingsTabViewModel(IQuickTradeSettingsService settings, ICurrentLinkedAccountProvider currentLinkedAccountProvider,
                                                     IBuildConfiguration buildConfiguration)
            : base(settings, currentLinkedAccountProvider, buildConfiguration)
        {
        }

        public bool IsMarketOrderEnabled
        {
            get => Settings.IsMarketOrderEnabled;
            set
            {
                // Skipping an unchanged value avoids a needless write and a redundant change
                // notification.
                if (value == Settings.IsMarketOrderEnabled)
                {
                    return;
                }

                Settings.IsMarketOrderEnabled = value;
                RaisePropertyChanged();
            }
        }
    }
}
