/*
 * Sends a password reset request for the entered e-mail. The command checks the address locally,
 * trims it and starts the request through a service the factory creates fresh; it returns at once,
 * and the completion callback either replaces the prompt with a confirmation naming the address or
 * shows the server's error under the e-mail field. Editing the e-mail clears its error.
 */
using Common.Domain.CId;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CId.Elronex
{
    /// <summary>
    /// Elronex's reset-password screen: sends the reset link to the given e-mail.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ElronexResetPasswordViewModel))]
    public class ElronexResetPasswordViewModel : ViewModelBase, INavigatableViewModel, IViewModelWithValidation
    {
        private readonly IFactory<IForgotCIdPasswordService> _forgotPasswordServiceFactory;
        private string _email;
        /// <summary>
        /// Starts as the request prompt and changes only after a successful send.
        /// </summary>
        private string _promptText = "Please enter your e-mail";

        public ElronexResetPasswordViewModel(IFactory<IForgotCIdPasswordService> forgotPasswordServiceFactory)
        {
            _forgotPasswordServiceFactory = forgotPasswordServiceFactory;
            ResetPasswordCommand = new MobileCommand(ResetPassword);
        }

        public string AnalyticScreenId => "Reset password";

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public string PromptText
        {
            get => _promptText;
            private set => SetProperty(ref _promptText, value);
        }

        public string Email
        {
            get => _email;
            set
            {
                if (SetProperty(ref _email, value))
                {
                    Errors[nameof(Email)] = null;
                }
            }
        }

        public IMobileCommand ResetPasswordCommand { get; }

        private void ResetPassword()
        {
            // e.g. an empty field or user.example.com without @ stops here with an error and no
            // request.
            if (string.IsNullOrWhiteSpace(Email) || !Email.Contains('@'))
            {
                Errors[nameof(Email)] = "Enter an e-mail address";
                return;
            }

            // Kept in a local so the confirmation names the address actually sent, even if the
            // field changes before the reply.
            string email = Email.Trim();
            _forgotPasswordServiceFactory.Create()
                .SendForgotPasswordRequestAsync(email, PublicCancellationToken.None)
                .OnCompleted(result =>
                {
                    if (result.Succeed)
                    {
                        PromptText = "A link to reset the password has been sent to " + email;
                    }
                    else
                    {
                        // Same fallback as the identity screens: description, then error code,
                        // then Error.
                        Errors[nameof(Email)] = result.Error?.Description ?? result.Error?.ErrorCode ?? "Error";
                    }
                });
        }
    }
}
