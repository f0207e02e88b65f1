using Common.Domain.CId.Account;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
    /// <summary>
    /// A parent account that can fund a copying.
    /// </summary>
    public interface IParentAccountSelectorItemViewModel : IAccountSelectorItemViewModel
    {
        ICIdTraderAccount Account { get; }

        string Details { get; }

        bool IsLive { get; }
    }
}
