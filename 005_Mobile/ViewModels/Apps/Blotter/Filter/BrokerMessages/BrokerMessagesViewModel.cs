/*
 * Shows the broker message topics held in the feed filter as switches and sends them back as the
 * filter's broker messages part.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Blotter.Filter;
using Common.Domain.Blotter.Filter.Update;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages
{
    /// <summary>
    /// Which topics of broker messages the feed shows.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(BrokerMessagesViewModel))]
    public sealed class BrokerMessagesViewModel : BlotterFilterSettingsViewModelBase
    {
        public BrokerMessagesViewModel(IBlotterFilterRepository filterRepository, IBlotterFilterPartialUpdateService updateService)
            : base(filterRepository, updateService, MobileStrings.Blotter)
        {
        }

        public override string AnalyticScreenId => "BlotterFilterBrokerMessages";

        protected override IEnumerable<KeyValuePair<string, bool>> GetSwitches(IBlotterFilter filter)
        {
            // The topics come as stored, each with its state; a missing filter gives none.
            return filter?.BrokerMessages ?? Enumerable.Empty<KeyValuePair<string, bool>>();
        }

        protected override PartialUpdateFilterRequest CreateRequest(IReadOnlyDictionary<string, bool> switches)
        {
            // Sends every topic with its state, checked or not, as the whole broker messages part.
            return new PartialUpdateFilterRequest(brokerMessages: switches);
        }
    }
}
