/*
 * Content of a target's action sheet: source label, symbol with target price, the user-time
 * string, the trade panel, and commands for the details and settings screens.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Targets.Common
{
    public interface ITargetActionSheetContentViewModel : INotifyPropertyChanged
    {
        string TargetTermString { get; }

        string SymbolNameAndTargetPrice { get; }

        string UserDateTimeString { get; }

        ITargetTradeViewModel TradeViewModel { get; }

        IMobileCommand ShowDetailsCommand { get; }

        IMobileCommand ShowSettingsCommand { get; }
    }
}
