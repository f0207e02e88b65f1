/*
 * Shows the TradingCentral symbol aliases held in the feed filter as switches, all checked at
 * first, and sends back the list of those left checked.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Blotter.Filter;
using Common.Domain.Blotter.Filter.Update;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases
{
    /// <summary>
    /// The symbols whose TradingCentral signals the feed shows; unchecking one stops its signals.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(TradingCentralSymbolAliasesViewModel))]
    public sealed class TradingCentralSymbolAliasesViewModel : BlotterFilterSettingsViewModelBase
    {
        public TradingCentralSymbolAliasesViewModel(IBlotterFilterRepository filterRepository, IBlotterFilterPartialUpdateService updateService)
            : base(filterRepository, updateService, "TradingCentral")
        {
        }

        public override string AnalyticScreenId => "BlotterFilterTradingCentralAliases";

        protected override IEnumerable<KeyValuePair<string, bool>> GetSwitches(IBlotterFilter filter)
        {
            // Only the aliases the filter holds are listed, each checked; a missing filter gives
            // none.
            return (filter?.TradingCentralAliases ?? new string[0]).Select(a => new KeyValuePair<string, bool>(a, true));
        }

        protected override PartialUpdateFilterRequest CreateRequest(IReadOnlyDictionary<string, bool> switches)
        {
            // Sends only the checked aliases. With A on and B off, the list is just A, so an
            // unchecked alias is left out rather than sent as off.
            return new PartialUpdateFilterRequest(tradingCentralAliases: switches.Where(s => s.Value).Select(s => s.Key).ToList());
        }
    }
}
