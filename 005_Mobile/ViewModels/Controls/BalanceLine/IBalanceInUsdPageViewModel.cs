namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The balance page's figures converted to US dollars, for accounts in another currency.
    /// </summary>
    public interface IBalanceInUsdPageViewModel : IBalancePageViewModel
    {
    }
}
