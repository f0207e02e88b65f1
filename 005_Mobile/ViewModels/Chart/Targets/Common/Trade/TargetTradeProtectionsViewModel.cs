/*
 * Turns a target's take profit and stop loss into the protection switches of a trade panel and
 * into the levels an order takes. The user's choices sit in private fields, but a switch shows as
 * checked only while its level is still usable at the live bid and ask. Each bid or ask change on
 * the quotes view model refreshes every property, so the switches follow the market. Dispose must
 * be called to drop that subscription, because the quotes event otherwise keeps this instance
 * reachable.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Common.Domain.Traders;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    /// <summary>
    /// A target's levels as the protections of a trade on it: the take profit at the target, the stop loss at the pivot,
    /// both switched on at first. A level the price has passed is left out of the order: its switch goes off and disabled
    /// and its warning tells why. The broker offers no guaranteed stop loss.
    /// </summary>
    public sealed class TargetTradeProtectionsViewModel : ViewModelBase, ITargetTradeProtectionsViewModel, IDisposable
    {
        private readonly TradeSide _side;
        private readonly decimal _takeProfit;
        private readonly decimal _stopLoss;
        private readonly ISymbolQuotesViewModel _quotes;
        /// <summary>
        /// Both protections start switched on; the guaranteed stop loss starts off.
        /// </summary>
        private bool _isStopLossChecked = true;
        private bool _isTakeProfitChecked = true;
        private bool _isGuaranteedStopLossChecked;

        public TargetTradeProtectionsViewModel(TradeSide side, decimal takeProfit, decimal stopLoss, int digits, ISymbolQuotesViewModel quotes,
                                               IDialogService dialogService)
        {
            _side = side;
            _takeProfit = takeProfit;
            _stopLoss = stopLoss;
            _quotes = quotes;
            // Fixed-point text with the symbol's digits in the current culture. For example, 1.5
            // with digits 3 gives "1.500" where the decimal separator is a dot.
            TakeProfitSubtitle = takeProfit.ToString("F" + digits, CultureInfo.CurrentCulture);
            StopLossSubtitle = stopLoss.ToString("F" + digits, CultureInfo.CurrentCulture);
            StopLossWarningCommand = new MobileCommand(() => Warn(StopLossTitle, StopLossSubtitle));
            TakeProfitWarningCommand = new MobileCommand(() => Warn(TakeProfitTitle, TakeProfitSubtitle));
            _quotes.PropertyChanged += OnQuotesChanged;

            // The message box task is discarded, so the command returns at once and nothing waits
            // for the box to close.
            void Warn(string title, string level) =>
                _ = dialogService.ShowMessageBoxAsync(title, string.Format(MobileStrings.TargetTrade_LevelPassed_0, level), MobileStrings.OK,
                    PublicCancellationToken.None);
        }

        public bool IsStopLossChecked
        {
            // Combines the stored choice with usability, so a passed level reads as unchecked
            // without the choice being lost. With the choice stored as true and the level passed,
            // this gives false, and it gives true again once the price makes the level usable.
            get => _isStopLossChecked && IsStopLossSwitchEnabled;
            set => SetProperty(ref _isStopLossChecked, value);
        }

        public bool IsTakeProfitChecked
        {
            get => _isTakeProfitChecked && IsTakeProfitSwitchEnabled;
            set => SetProperty(ref _isTakeProfitChecked, value);
        }

        public bool IsGuaranteedStopLossChecked
        {
            get => _isGuaranteedStopLossChecked;
            set => SetProperty(ref _isGuaranteedStopLossChecked, value);
        }

        /// <summary>
        /// The flag passed to IsUsable is false for the stop loss and true for the take profit.
        /// </summary>
        public bool IsStopLossSwitchEnabled => TradeLevels.IsUsable(_stopLoss, false, _side, _quotes);

        public bool IsTakeProfitSwitchEnabled => TradeLevels.IsUsable(_takeProfit, true, _side, _quotes);

        public IValueViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; } =
            new ValueViewModel<GuaranteedStopLossState>(GuaranteedStopLossState.Unavailable);

        public string StopLossTitle => MobileStrings.StopLoss;

        public string TakeProfitTitle => MobileStrings.TakeProfit;

        public string StopLossSubtitle { get; }

        public string TakeProfitSubtitle { get; }

        public string GuaranteedStopLossSubtitle => string.Empty;

        public bool IsGuaranteedStopLossSubtitleVisible => false;

        public bool IsCorrectedStopLoss => !IsStopLossSwitchEnabled;

        public bool IsCorrectedTakeProfit => !IsTakeProfitSwitchEnabled;

        public IMobileCommand StopLossWarningCommand { get; }

        public IMobileCommand TakeProfitWarningCommand { get; }

        /// <summary>The take profit and stop loss the order takes now: those switched on and not passed.</summary>
        public (decimal? TakeProfit, decimal? StopLoss) Levels()
        {
            // A level that is switched off or passed gives null. For example, with the take profit
            // on and usable and the stop loss passed, the result is (takeProfit, null).
            return (IsTakeProfitChecked ? _takeProfit : null, IsStopLossChecked ? _stopLoss : null);
        }

        public void Dispose()
        {
            _quotes.PropertyChanged -= OnQuotesChanged;
        }

        private void OnQuotesChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only bid and ask matter here. An empty property name tells bindings that every
            // property changed, so the enabled, checked and corrected flags are all read again.
            if (e.PropertyName is nameof(ISymbolQuotesViewModel.Bid) or nameof(ISymbolQuotesViewModel.Ask))
            {
                RaisePropertyChanged(string.Empty);
            }
        }
    }
}
