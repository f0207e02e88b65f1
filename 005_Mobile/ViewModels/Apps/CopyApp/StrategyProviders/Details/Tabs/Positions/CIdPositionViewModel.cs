/*
 * Wraps one StrategyProviderPosition as a list row. The properties read straight through to the
 * position, the open time is converted to user time on every read, and the details command hands
 * this row to the callback its owner supplies, which the positions tab uses to navigate.
 */
using System;
using Common.Domain.Copy.StrategyProviders.Trading;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions
{
    /// <summary>
    /// An open position of a strategy, with the way to its details.
    /// </summary>
    public sealed class CIdPositionViewModel : ViewModelBase, ICIdPositionViewModel
    {
        private readonly StrategyProviderPosition _position;

        public CIdPositionViewModel(StrategyProviderPosition position, Action<ICIdPositionViewModel> showDetails)
        {
            _position = position;
            // Passing this lets a single shared callback know which row was tapped.
            ShowDetailsCommand = new MobileCommand(() => showDetails(this));
        }

        public StrategyProviderPosition Position => _position;

        public string SymbolName => _position.SymbolName;

        public TradeSide TradeSide => _position.TradeSide;

        public decimal Volume => _position.Volume;

        /// <summary>The net profit, as the position's details count it.</summary>
        public decimal Profit => _position.Profit + _position.Swap + _position.Commission + _position.MirroringCommission + _position.PartnerCommission;

        public decimal EntryPrice => _position.EntryPrice;

        /// <summary>
        /// Converted on each read, not cached, so the shown time follows the current user time
        /// setting.
        /// </summary>
        public DateTime OpenDateTime => _position.OpenTime.ToUserTime();

        public IMobileCommand ShowDetailsCommand { get; }
    }
}
