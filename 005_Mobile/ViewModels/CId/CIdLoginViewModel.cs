using System;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// The identity service's log-in screen: e-mail or account id, password, "keep me logged in",
    /// and the social sign-in buttons the build enables.
    /// </summary>
    public class CIdLoginViewModel : ViewModelBase, INavigatableViewModel, IViewModelWithValidation
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CIdLoginViewModel));

        private readonly IFactory<ICIdMainConnectionManager> _connectionManagerFactory;
        private readonly MobileCommand _loginCommand;
        private string _emailOrCtid;
        private bool _isKeepMeLoggedInSelected = true;
        private bool _isLoggingIn;
        private string _password;

        public CIdLoginViewModel(IBuildConfiguration buildConfiguration,
                                 IFactory<ICIdMainConnectionManager> connectionManagerFactory,
                                 ISelectLanguageControlViewModel selectLanguageControlViewModel)
        {
            _connectionManagerFactory = connectionManagerFactory;
            ProductName = buildConfiguration.ProductName;
            IsGoogleAuthEnabled = buildConfiguration.IsGoogleAuthEnabled;
            IsFacebookAuthEnabled = buildConfiguration.IsFacebookAuthEnabled;
            SelectLanguageControlViewModel = selectLanguageControlViewModel;
            _loginCommand = new MobileCommand(Login, () => !_isLoggingIn);
        }

        public string AnalyticScreenId => "Login";

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public string ProductName { get; }

        public bool IsGoogleAuthEnabled { get; }

        public bool IsFacebookAuthEnabled { get; }

        public bool IsSocialAuthEnabled => IsGoogleAuthEnabled || IsFacebookAuthEnabled;

        public ISelectLanguageControlViewModel SelectLanguageControlViewModel { get; }

        public string EmailOrCtid
        {
            get => _emailOrCtid;
            set
            {
                if (SetProperty(ref _emailOrCtid, value))
                {
                    Errors[nameof(EmailOrCtid)] = null;
                }
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (SetProperty(ref _password, value))
                {
                    Errors[nameof(Password)] = null;
                }
            }
        }

        public bool IsKeepMeLoggedInSelected
        {
            get => _isKeepMeLoggedInSelected;
            set => SetProperty(ref _isKeepMeLoggedInSelected, value);
        }

        public IMobileCommand LoginCommand => _loginCommand;

        private async void Login()
        {
            Errors[nameof(EmailOrCtid)] = string.IsNullOrWhiteSpace(EmailOrCtid) ? "Required" : null;
            Errors[nameof(Password)] = string.IsNullOrEmpty(Password) ? "Required" : null;
            if (Errors.HasErrors)
            {
                return;
            }

            SetLoggingIn(true);
            try
            {
                await _connectionManagerFactory.Create().SignInWithCredentials(EmailOrCtid.Trim(), Password, IsKeepMeLoggedInSelected);
                _logger.Info("Signed in");
            }
            catch (Exception exception)
            {
                _logger.Warn(exception, "Sign-in failed");
                Errors[nameof(Password)] = exception.Message;
            }
            finally
            {
                SetLoggingIn(false);
            }
        }

        private void SetLoggingIn(bool isLoggingIn)
        {
            _isLoggingIn = isLoggingIn;
            _loginCommand.RaiseCanExecuteChanged();
        }
    }
}
