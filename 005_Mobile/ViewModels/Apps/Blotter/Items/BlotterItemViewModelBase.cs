using System;
using System.Globalization;
using Common.Domain.Blotter.Events;
using Mobile.ViewModels.Base;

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

        public virtual BlotterItemType ItemType => Item.ItemType;

        public string Title { get; }

        public ValueViewModel<string> TimeViewModel { get; }

        public void Dispose()
        {
            Item.Updated -= OnItemUpdated;
        }

        protected static string FormatTime(DateTime utcTime)
        {
            return utcTime.ToLocalTime().ToString("HH:mm dd.MM.yyyy", CultureInfo.CurrentCulture);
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
