/*
 * The pattern's picture, direction, length and quality as a card shows them, with change
 * notifications.
 */
using System.ComponentModel;
using Mobile.ViewModels.Apps.Blotter.Items;

namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    /// <summary>
    /// A pattern Autochartist found.
    /// </summary>
    public interface IBlotterAutochartistViewModel : INotifyPropertyChanged
    {
        IBlotterImageViewModel ImageViewModel { get; }

        string DirectionString { get; }

        int? Direction { get; }

        string LengthString { get; }

        int? Quality { get; }
    }
}
