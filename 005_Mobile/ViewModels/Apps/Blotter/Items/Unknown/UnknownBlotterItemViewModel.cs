using Common.Domain.Blotter.Events;

namespace Mobile.ViewModels.Apps.Blotter.Items.Unknown
{
    /// <summary>
    /// An event the feed cannot show: the protocol's number of an unknown event, or the kind of an
    /// event this screen has no card for.
    /// </summary>
    public sealed class UnknownBlotterItemViewModel : BlotterItemViewModelBase, IUnknownBlotterItemViewModel
    {
        public UnknownBlotterItemViewModel(IBlotterItem item)
            : base(item, item.AnalyticItemType)
        {
            ProtocolEventType = item is IUnknownBlotterItem unknown ? unknown.ProtocolEventType.ToString() : item.ItemType.ToString();
        }

        public override BlotterItemType ItemType => BlotterItemType.Unknown;

        public string ProtocolEventType { get; }
    }
}
