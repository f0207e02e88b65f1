using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// A symbol row of the symbol picker.
    /// </summary>
    public interface ILightSymbolViewModel
    {
        string Name { get; }

        string Description { get; }

        IIncludableSymbolViewModel IncludableSymbolViewModel { get; }

        IMobileCommand SelectCommand { get; }
    }
}
