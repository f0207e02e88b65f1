using System;
using System.Globalization;
using System.Threading.Tasks;
using Common.Domain.Analytic.Events;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    /// <summary>
    /// A screen that moves an amount between a copying and its parent account: the amount is checked
    /// as it is typed, the main command sends it and the screen closes when the server accepts it.
    /// </summary>
    public abstract class FollowerFundsViewModelBase : ViewModelBase, INavigatableViewModel, IViewModelWithValidation, IDisposable
    {
        private readonly IFollowerEquityValueSource _equity;
        private decimal _amount;

        /// <param name="anyParentAccount">Whether the user may pick another parent account than the copying's own.</param>
        protected FollowerFundsViewModelBase(IFollower follower, FollowerFundsServices services, bool anyParentAccount = false)
        {
            Follower = follower;
            Services = services;
            ICIdTraderAccount parent = services.ParentAccountsRepository.FindParentAccount(follower);
            StrategyProviderTitleViewModel = new StrategyProviderTitleViewModel(follower.StrategyProvider);
            Selector = new AccountSelectorViewModel(
                anyParentAccount ? services.ParentAccountsRepository.Accounts : parent == null ? new ICIdTraderAccount[0] : new[] { parent },
                parent,
                services.DialogService);
            CurrencyDigitsViewModel = new ValueViewModel<int>(parent?.DepositCurrencyDigits ?? 2);
            CurrencyNameViewModel = new ValueViewModel<string>(parent?.DepositCurrency);
            _equity = services.EquityValueSourceFactory.Create(follower);
            _equity.Invalidated += OnEquityInvalidated;
            FormattedEquityViewModel = new ValueViewModel<string>(Format(_equity.Value));
            MainCommand = new AsyncCommand(RunMainAsync, () => CanSend);
        }

        public abstract string AnalyticScreenId { get; }

        public bool IsInitialized => true;

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

        public IAccountSelectorViewModel AccountSelectorViewModel => Selector;

        protected AccountSelectorViewModel Selector { get; }

        public ValueViewModel<int> CurrencyDigitsViewModel { get; }

        public ValueViewModel<string> CurrencyNameViewModel { get; }

        public ValueViewModel<string> FormattedEquityViewModel { get; }

        public decimal Amount
        {
            get => _amount;
            set
            {
                SetProperty(ref _amount, value);
                Errors[nameof(Amount)] = Validate(value);
                OnAmountChanged();
                MainCommand.RaiseCanExecuteChanged();
            }
        }

        protected IFollower Follower { get; }

        protected FollowerFundsServices Services { get; }

        protected decimal? Equity => _equity.Value;

        protected AsyncCommand MainCommand { get; }

        protected virtual bool CanSend => Amount > 0 && !Errors.HasErrors;

        public virtual void Dispose()
        {
            _equity.Invalidated -= OnEquityInvalidated;
            _equity.Dispose();
            MainCommand.Dispose();
        }

        protected string Format(decimal? value)
        {
            return value?.ToString("N" + CurrencyDigitsViewModel.Value, CultureInfo.CurrentCulture) ?? "-";
        }

        /// <summary>The message shown under the amount, or null when it may be sent.</summary>
        protected abstract string Validate(decimal amount);

        /// <summary>Sends the amount; the error of the server, or null when it was accepted.</summary>
        protected abstract Task<Error> SendAsync(decimal amount, IPublicCancellationToken cancellationToken);

        /// <summary>The analytic event of an amount accepted, of the copying's strategy and its equity before.</summary>
        protected abstract IAnalyticEvent Sent(decimal amount, IStrategyProvider strategy, decimal equity);

        protected virtual void OnAmountChanged()
        {
        }

        protected Task ShowMessageAsync(string title, string content)
        {
            return Services.DialogService.ShowMessageBoxAsync(title, content, MobileStrings.OK, PublicCancellationToken.None);
        }

        private async Task RunMainAsync()
        {
            decimal equity = Equity ?? 0;
            Error error = await SendAsync(Amount, PublicCancellationToken.None);
            if (error == null)
            {
                Services.AnalyticService.Track(Sent(Amount, Follower.StrategyProvider, equity));
                Services.NavigationService.Close(this);
                return;
            }

            await ShowMessageAsync(MobileStrings.Error_WithExclamationPoint, error.Description ?? error.ErrorCode);
        }

        private void OnEquityInvalidated()
        {
            FormattedEquityViewModel.Value = Format(_equity.Value);
            Errors[nameof(Amount)] = Amount > 0 ? Validate(Amount) : null;
            // What the screen shows of the amount (fees, warnings) hangs on the equity too.
            OnAmountChanged();
            MainCommand.RaiseCanExecuteChanged();
        }
    }
}
