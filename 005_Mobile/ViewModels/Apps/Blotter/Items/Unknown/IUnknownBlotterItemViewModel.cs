using Mobile.ViewModels.Apps.Blotter.Items;

namespace Mobile.ViewModels.Apps.Blotter.Items.Unknown
{
    /// <summary>
    /// An event this version of the app cannot show.
    /// </summary>
    public interface IUnknownBlotterItemViewModel : IBlotterItemViewModel
    {
        string ProtocolEventType { get; }
    }
}
