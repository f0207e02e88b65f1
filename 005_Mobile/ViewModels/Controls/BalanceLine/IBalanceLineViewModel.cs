namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The balance line under the main screen's header.
    /// </summary>
    public interface IBalanceLineViewModel
    {
    }
}
