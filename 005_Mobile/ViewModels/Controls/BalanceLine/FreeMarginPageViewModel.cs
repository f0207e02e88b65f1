/*
 * Formats free and used margin as money, and margin and stop-out levels as percentages, all read
 * from its own figures object. Each Changed of those figures refreshes every property through an
 * empty property name. A missing account or missing calculated figures give "-".
 */
using System;
using System.Globalization;
using Common.Domain.Account;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// Free and used margin in the deposit currency, margin level and the account's stop-out level
    /// in percent.
    /// </summary>
    [Export(typeof(IFreeMarginPageViewModel), InstanceKind.MultiInstance)]
    public class FreeMarginPageViewModel : ViewModelBase, IFreeMarginPageViewModel, IDisposable
    {
        private readonly CurrentAccountFigures _figures;

        public FreeMarginPageViewModel(
            ITradingAccountInfoRepository accountRepository = null,
            IAccountCalculatedInfoProvider calculatedInfoProvider = null)
        {
            _figures = new CurrentAccountFigures(accountRepository, calculatedInfoProvider);
            _figures.Changed += OnFiguresChanged;
        }

        public string FreeMargin => CurrentAccountFigures.FormatMoney(_figures.Calculated?.FreeMargin, _figures.CurrencyName);

        public string MarginUsed => CurrentAccountFigures.FormatMoney(_figures.Calculated?.MarginUsed, _figures.CurrencyName);

        public string MarginLevel => FormatPercent(_figures.Calculated?.MarginLevel);

        /// <summary>
        /// Unlike the other values, the stop-out level comes straight from the account rather than
        /// from the calculated figures.
        /// </summary>
        public string MarginStopoutLevel => FormatPercent(_figures.Account?.MarginStopoutLevel);

        public void Dispose()
        {
            _figures.Changed -= OnFiguresChanged;
            _figures.Dispose();
        }

        private static string FormatPercent(decimal? value)
        {
            // The value is shown as given, not multiplied by 100, with the current culture's
            // separators; for example, 150 gives "150.00%".
            return value == null ? CurrentAccountFigures.NoValue : value.Value.ToString("N2", CultureInfo.CurrentCulture) + "%";
        }

        private void OnFiguresChanged()
        {
            RaisePropertyChanged(string.Empty);
        }
    }
}
