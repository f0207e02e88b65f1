namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// A follower withdrew funds from the copying.
    /// </summary>
    public interface ICopyFollowerWithdrewFundsItemViewModel : ICopyFollowerItemViewModel
    {
        string WithdrawalAmount { get; }
    }
}
