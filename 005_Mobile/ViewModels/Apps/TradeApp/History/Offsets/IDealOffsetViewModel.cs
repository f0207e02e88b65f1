using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
    /// <summary>
    /// A deal that closed (or was closed by) the deal shown, by id; a tap opens it.
    /// </summary>
    public interface IDealOffsetViewModel
    {
        long Id { get; }

        IMobileCommand OpenCommand { get; }
    }
}
