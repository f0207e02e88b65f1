/*
 * Contract for an FxStreet news row: a summary, an image and a details command.
 */
using Mobile.ViewModels.Apps.Blotter.Items;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews
{
    /// <summary>
    /// A news story of FxStreet.
    /// </summary>
    public interface IFxStreetNewsItemViewModel : IBlotterItemViewModel
    {
        string Summary { get; }

        IBlotterImageViewModel ImageViewModel { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
