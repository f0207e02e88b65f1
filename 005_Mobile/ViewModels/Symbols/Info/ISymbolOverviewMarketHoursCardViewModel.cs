/*
 * A market hours card: trading sessions, holidays with a flag for whether any exist, and futures
 * last trade and expiry values, all able to notify changes.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolOverviewMarketHoursCardViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<ISymbolTradingIntervalViewModel> TradeSessions { get; }

        IReadOnlyList<ISymbolHolidayViewModel> Holidays { get; }

        bool HasHolidays { get; }

        /// <summary>Null for symbols that are not futures.</summary>
        ISymbolFuturesSettingsValueViewModel LastTradeDate { get; }

        ISymbolFuturesSettingsValueViewModel ExpirationDate { get; }
    }
}
