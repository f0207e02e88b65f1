using System.ComponentModel;
using Common.Domain.Trading.Positions;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// Balance, equity, net and gross profit of the current account, as texts.
    /// </summary>
    public interface IBalancePageViewModel : INotifyPropertyChanged
    {
        string Balance { get; }

        string Equity { get; }

        string NetProfit { get; }

        ProfitSign NetProfitSign { get; }

        string GrossProfit { get; }

        ProfitSign GrossProfitSign { get; }
    }
}
