/*
 * One broker entry in the picker: its title, its logo and whether copying is enabled.
 */
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.ViewModels.CreateAccount
{
    public interface IBrokerItemSelectorViewModel : IBrokerSelectorViewModel
    {
        string BrokerTitle { get; }

        IBrokerLogoViewModel BrokerLogoViewModel { get; }

        bool IsCopyEnabled { get; }
    }
}
