namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// A follower added funds to the copying.
    /// </summary>
    public interface ICopyFollowerAddedFundsItemViewModel : ICopyFollowerItemViewModel
    {
        string AdditionalInvestment { get; }
    }
}
