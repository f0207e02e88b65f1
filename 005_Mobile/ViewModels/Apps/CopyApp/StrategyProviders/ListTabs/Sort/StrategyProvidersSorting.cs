using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Sort
{
    /// <summary>
    /// The order the user chose for the list of strategies, one for the app; the list follows its changes.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(StrategyProvidersSorting))]
    public sealed class StrategyProvidersSorting
    {
        private StrategyProvidersSortOrder _order;

        public event Action Changed;

        public StrategyProvidersSortOrder Order
        {
            get => _order;
            set
            {
                if (_order != value)
                {
                    _order = value;
                    Changed?.Invoke();
                }
            }
        }

        /// <summary>The strategies in the chosen order; by rank they keep the source's order.</summary>
        public IEnumerable<IStrategyProvider> Sort(IEnumerable<IStrategyProvider> strategyProviders)
        {
            switch (_order)
            {
                case StrategyProvidersSortOrder.Roi:
                    return strategyProviders.OrderByDescending(s => s.AllTimeRoi);
                case StrategyProvidersSortOrder.Copiers:
                    return strategyProviders.OrderByDescending(s => s.FollowersCount);
                case StrategyProvidersSortOrder.CopyingCapital:
                    return strategyProviders.OrderByDescending(s => s.FundsInManagement);
                default:
                    return strategyProviders;
            }
        }
    }
}
