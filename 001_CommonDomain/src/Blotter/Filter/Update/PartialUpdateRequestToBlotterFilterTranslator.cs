/*
 * Builds the next blotter filter by merging a partial update request into the current filter,
 * field by field. It is exported to the container as
 * IPartialUpdateRequestToBlotterFilterTranslator.
 */
using Core.Container.Attributes;

namespace Common.Domain.Blotter.Filter.Update
{
    [Export(typeof(IPartialUpdateRequestToBlotterFilterTranslator))]
    public class PartialUpdateRequestToBlotterFilterTranslator :
        IPartialUpdateRequestToBlotterFilterTranslator
    {
        public IBlotterFilter ToFilter(
            IPartialUpdateFilterRequest request,
            IBlotterFilter currentFilter)
        {
            // Each field takes the request value when it is non-null and otherwise the current
            // filter's value. For example, a request with only EnabledAccounts set yields those
            // accounts with every other field unchanged.
            var excludedTypes =
                request.ExcludedTypes ?? currentFilter.ExcludedTypes;
            
            var enabledAccounts =
                request.EnabledAccounts ?? currentFilter.EnabledAccounts;

            var disabledAccounts =
                request.DisabledAccounts ?? currentFilter.DisabledAccounts;

            var tradingCentralAliases =
                request.TradingCentralAliases ?? currentFilter.TradingCentralAliases;

            var autochartistAliases =
                request.AutochartistAliases ?? currentFilter.AutochartistAliases;

            var assetNames =
                request.AssetNames ?? currentFilter.AssetNames;

            var brokerMessages =
                request.BrokerMessages ?? currentFilter.BrokerMessages;

            // The arguments are positional, so their order must match BlotterFilter's constructor,
            // which takes assetNames before brokerMessages.
            return new BlotterFilter(
                excludedTypes,
                enabledAccounts,
                disabledAccounts,
                tradingCentralAliases,
                autochartistAliases,
                assetNames,
                brokerMessages);
        }
    }
}
