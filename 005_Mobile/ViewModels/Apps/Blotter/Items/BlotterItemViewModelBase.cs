using System;
using System.Globalization;
using Common.Domain.Blotter.Events;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>
    /// A feed item over a domain event: its kind, title and local time; it refreshes when the event
    /// is updated.
    /// </summary>
    public abstract class BlotterItemViewModelBase : ViewModelBase, IBlotterItemViewModel, IDisposable
    {
        protected BlotterItemViewModelBase(IBlotterItem item, string title)
        {
            Item = item;
            Title = title;
            TimeViewModel = new ValueViewModel<string>(FormatTime(item.UtcItemTime));
            item.Updated += OnItemUpdated;
        }

        public IBlotterItem Item { get; }

        /// <summary>
        /// The kind of row the feed shows the event in: the event's own kind, or for kinds the feed
        /// has no row of their own, the kind whose row shows the same fields.
        /// </summary>
        public virtual BlotterItemType ItemType => RowKind(Item.ItemType);

        public string Title { get; }

        public ValueViewModel<string> TimeViewModel { get; }

        public virtual void Dispose()
        {
            Item.Updated -= OnItemUpdated;
        }

        private static BlotterItemType RowKind(BlotterItemType type)
        {
            switch (type)
            {
                case BlotterItemType.CopyStrategyProviderCreated:
                case BlotterItemType.CopyStrategyProviderChanged:
                case BlotterItemType.CopyStrategyProviderStarted:
                case BlotterItemType.CopyStrategyProviderStopped:
                case BlotterItemType.CopyStrategyProviderRemoved:
                    return BlotterItemType.CopyStrategy;
                case BlotterItemType.CopyFollowingStrategyProviderResumed:
                case BlotterItemType.CopyFollowingStrategyProviderStopped:
                case BlotterItemType.CopyFollowingStrategyProviderRemoved:
                    return BlotterItemType.CopyFollowingStrategyClosed;
                case BlotterItemType.FinancialNewsWithImage:
                case BlotterItemType.CryptoNewsWithImage:
                    return BlotterItemType.FxStreetNewsItem;
                case BlotterItemType.FinancialNews:
                case BlotterItemType.CryptoNews:
                    return BlotterItemType.FxStreetEventItem;
                default:
                    return type;
            }
        }

        protected static string FormatTime(DateTime utcTime)
        {
            return utcTime.ToUserTime().ToString("HH:mm dd.MM.yyyy", CultureInfo.CurrentCulture);
        }

        protected static string Format(decimal value, int digits = 2)
        {
            return value.ToString("N" + digits, CultureInfo.CurrentCulture);
        }

        private void OnItemUpdated()
        {
            TimeViewModel.Value = FormatTime(Item.UtcItemTime);
            RaisePropertyChanged(string.Empty);
        }
    }
}
