/*
 * A header item in the account picker that carries only a broker name and is placed before that
 * broker's accounts.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
    public sealed class BrokerAccountSelectorItemViewModel : ViewModelBase, IBrokerAccountSelectorItemViewModel
    {
        public BrokerAccountSelectorItemViewModel(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
