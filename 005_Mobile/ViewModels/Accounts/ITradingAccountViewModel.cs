/*
 * Contract for one row of the trading accounts list. AccountName is editable and validated through
 * the inherited validation contract, and UpdateAccountNameCommand commits it. Each action command
 * is paired with a visibility flag that the view uses to show or hide its button.
 */
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Accounts
{
    public interface ITradingAccountViewModel : IViewModelWithValidation
    {
        string Title { get; }

        string Subtitle { get; }

        string AccountName { get; set; }

        IMobileCommand UpdateAccountNameCommand { get; }

        bool IsAccountNameCanBeChanged { get; }

        bool IsHidden { get; }

        IMobileCommand ToggleIsHiddenCommand { get; }

        IMobileCommand ShareAccountCommand { get; }

        IMobileCommand DeclineAccountCommand { get; }

        IMobileCommand RevokeAccountCommand { get; }

        bool IsSwapFree { get; }

        bool IsHiddenButtonVisible { get; }

        bool IsShareAccountButtonVisible { get; }

        bool IsDeclineAccessButtonVisible { get; }

        bool IsRevokeAccessButtonVisible { get; }

        IBrokerLogoViewModel BrokerLogoViewModel { get; }
    }
}
