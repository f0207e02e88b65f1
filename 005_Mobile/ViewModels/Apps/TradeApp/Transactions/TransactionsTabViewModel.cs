using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.Domain.Repositories;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    public sealed class TransactionsTabViewModel : ViewModelBase, ITransactionsTabViewModel, ITitleProvider, IDisposable
    {
        private IReadOnlyList<TransactionViewModel> _items = new TransactionViewModel[0];

        public TransactionsTabViewModel(ILoadingStatusProvider loadingStatusProvider)
        {
            LoadingStatusViewModel = new LoadingStatusViewModel(loadingStatusProvider);
        }

        public string Title => "Transactions";

        public IReadOnlyList<TransactionViewModel> Items => _items;

        public LoadingStatusViewModel LoadingStatusViewModel { get; }

        public string DepositText => Total(TransactionType.Deposit);

        public string WithdrawalText => Total(TransactionType.Withdrawal);

        public void SetTransactions(IEnumerable<TransactionViewModel> transactions)
        {
            _items = transactions.OrderByDescending(t => t.Date.Value).ToArray();
            RaisePropertyChanged(string.Empty);
        }

        public void Dispose()
        {
            LoadingStatusViewModel.Dispose();
        }

        private string Total(TransactionType type)
        {
            return _items.Where(t => t.Type == type).Sum(t => t.Amount).ToString("#,0.00", CultureInfo.CurrentCulture);
        }
    }
}
