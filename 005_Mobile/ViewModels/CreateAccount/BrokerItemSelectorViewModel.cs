/*
 * Holds one broker entry for the broker picker: its title, its logo view model and whether copying
 * is enabled, all set once in the constructor and never changed.
 */
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.ViewModels.CreateAccount
{
    public sealed class BrokerItemSelectorViewModel : IBrokerItemSelectorViewModel
    {
        public BrokerItemSelectorViewModel(string brokerTitle, IBrokerLogoViewModel brokerLogoViewModel, bool isCopyEnabled)
        {
            BrokerTitle = brokerTitle;
            BrokerLogoViewModel = brokerLogoViewModel;
            IsCopyEnabled = isCopyEnabled;
        }

        public string BrokerTitle { get; }

        public IBrokerLogoViewModel BrokerLogoViewModel { get; }

        public bool IsCopyEnabled { get; }
    }
}
