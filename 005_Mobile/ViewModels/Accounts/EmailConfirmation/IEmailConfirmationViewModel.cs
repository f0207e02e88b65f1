/*
 * Contract for the e-mail confirmation panel. Implementers raise PropertyChanged so that the bound
 * text, button title and error refresh after a send.
 */
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Accounts.EmailConfirmation
{
    public interface IEmailConfirmationViewModel : INotifyPropertyChanged
    {
        string InformationText { get; }

        bool IsEmailConfirmed { get; }

        string SendConfirmationLinkButtonTitle { get; }

        IMobileCommand SendConfirmationLinkCommand { get; }

        string ErrorMessage { get; }
    }
}
