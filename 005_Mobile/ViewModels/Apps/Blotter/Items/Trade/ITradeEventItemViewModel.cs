using Common.Domain.Account;
using Mobile.ViewModels.Apps.Blotter.Items;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// An event of trading on one of the user's accounts.
    /// </summary>
    public interface ITradeEventItemViewModel : IBlotterItemViewModel
    {
        EnvironmentType EnvironmentType { get; }

        string AccountText { get; }

        string MainMessageText { get; }

        string SymbolName { get; }

        string QuantityValueText { get; }
    }
}
