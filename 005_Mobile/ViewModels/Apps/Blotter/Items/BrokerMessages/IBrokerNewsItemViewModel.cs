/*
 * Contract for a broker message row: besides the base row contract, the view binds a text summary,
 * an image and a command that opens the details.
 */
using Mobile.ViewModels.Apps.Blotter.Items;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    /// <summary>
    /// A message of the broker.
    /// </summary>
    public interface IBrokerNewsItemViewModel : IBlotterItemViewModel
    {
        string Summary { get; }

        IBlotterImageViewModel ImageViewModel { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
