using Mobile.ViewModels.Apps.Blotter.Items;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>
    /// A signal of Trading Central.
    /// </summary>
    public interface ITargetBlotterItemViewModel : IBlotterItemViewModel
    {
        ITargetBlotterContentViewModel ContentViewModel { get; }
    }
}
