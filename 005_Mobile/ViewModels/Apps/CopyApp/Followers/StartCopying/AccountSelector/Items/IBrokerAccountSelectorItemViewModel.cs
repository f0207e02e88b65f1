namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
    /// <summary>
    /// A broker heading in the account selector.
    /// </summary>
    public interface IBrokerAccountSelectorItemViewModel : IAccountSelectorItemViewModel
    {

    }
}
