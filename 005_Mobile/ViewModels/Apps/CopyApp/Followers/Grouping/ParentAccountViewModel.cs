/*
 * Fixed texts for a parent account heading, taken once when the view model is built and never
 * updated afterwards.
 */
using Common.Domain.CId.Account;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    public sealed class ParentAccountViewModel : ViewModelBase, IParentAccountViewModel
    {
        public ParentAccountViewModel(ICIdTraderAccount account)
        {
            Title = account.TraderLogin.ToString();
            // For example, a leverage of 100 is shown as "1:100" after the broker name and
            // currency.
            Details = $"{account.BrokerName}, {account.DepositCurrency}, 1:{account.Leverage}";
            IsLive = account.IsLive;
        }

        public string Title { get; }

        public string Details { get; }

        public bool IsLive { get; }
    }
}
