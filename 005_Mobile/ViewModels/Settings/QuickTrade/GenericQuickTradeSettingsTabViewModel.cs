/*
 * A quick trade settings tab that adds a market range control to the base settings. The range view
 * model is built once per tab over the same settings service, so edits to it land in the same
 * store the base tab writes to.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.CId.EmailAlerts;
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    [Export(InstanceKind.MultiInstance, typeof(GenericQuickTradeSettingsTabViewModel))]
    public sealed class GenericQuickTradeSettingsTabViewModel : QuickTradeSettingsTabViewModelBase, IGenericQuickTradeSettingsTabViewModel
    {
        public GenericQuickTradeSettingsTabViewModel(IQuickTradeSettingsService settings, ICurrentLinkedAccountProvider currentLinkedAccountProvider,
                                                     IBuildConfiguration buildConfiguration)
            : base(settings, currentLinkedAccountProvider, buildConfiguration)
        {
            MarketRangeViewModel = new QuickTradeMarketRangeViewModel(settings);
        }

        public IMarketRangeViewModel MarketRangeViewModel { get; }
    }
}
