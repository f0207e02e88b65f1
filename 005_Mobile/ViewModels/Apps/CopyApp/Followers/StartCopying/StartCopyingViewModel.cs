/*
 * Manages the start-copying screen itself. It builds an account selector over all parent accounts
 * with no preselection, a rules view over a StartCopyingRulesValidator tied to that selector, and
 * an async start command. Amount edits and account changes both run Validate, which sets the
 * amount's error and re-queries the command; rule changes re-query the command directly. Opening
 * the screen tracks an analytics event. A successful start tracks another event and closes the
 * screen, and a failure shows the error in a message box.
 */
using System;
using System.Globalization;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Copy;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    /// <summary>
    /// Starts copying a strategy with an amount from one of the user's parent accounts, while the
    /// copying rules allow it, the account's balance covers the amount and the amount reaches the strategy's minimum investment.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StartCopyingViewModel))]
    public sealed class StartCopyingViewModel : ViewModelBase, IStartCopyingViewModel, IDisposable
    {
        private readonly IStrategyProvider _strategyProvider;
        private readonly ICopyingManagementService _copyingManagementService;
        private readonly INavigationService _navigationService;
        private readonly IDialogService _dialogService;
        private readonly AccountSelectorViewModel _selector;
        private readonly CopyRulesViewModel _rules;
        private readonly AsyncCommand _startCopyingCommand;
        private readonly IAnalyticService _analyticService;
        private decimal _amount;

        public StartCopyingViewModel(
            IStrategyProvider strategyProvider,
            IParentAccountsRepository parentAccountsRepository,
            ICopyingManagementService copyingManagementService,
            INavigationService navigationService,
            IDialogService dialogService,
            IFactory<ISelectedAccountProvider, ISelectedAccountPlantStatusValueSource> plantStatusFactory,
            IStrategyAlreadyCopiedValueSourceFactory alreadyCopiedFactory,
            IAnalyticService analyticService)
        {
            _strategyProvider = strategyProvider;
            _analyticService = analyticService;
            _copyingManagementService = copyingManagementService;
            _navigationService = navigationService;
            _dialogService = dialogService;
            // With no preselection, the first parent account becomes the initial choice.
            _selector = new AccountSelectorViewModel(parentAccountsRepository.Accounts, null, dialogService);
            // Keeps the digits, balance text and amount error in step with the selected account.
            _selector.SelectedAccountChanged += OnAccountChanged;
            _rules = new CopyRulesViewModel(new StartCopyingRulesValidator(strategyProvider, _selector, plantStatusFactory, alreadyCopiedFactory));
            StrategyProviderTitleViewModel = new StrategyProviderTitleViewModel(strategyProvider);
            FeesViewModel = StartCopyingFeesViewModel.For(strategyProvider);
            // Enabled only with a positive amount, rules that allow copying and no validation
            // error. Errors is set by its property initializer, which runs before this constructor
            // body.
            _startCopyingCommand = new AsyncCommand(StartAsync, () => _amount > 0 && _rules.CanStartCopy && !Errors.HasErrors);
            // Rule changes do not go through Validate, so the command has to be told about them
            // separately.
            _rules.CanStartCopyChanged += _startCopyingCommand.RaiseCanExecuteChanged;
            ShowAmountInfoCommand = new MobileCommand(() => ShowMessage(MobileStrings.AmountToInvest, MobileStrings.Copy_AddFunds_WarningMessage));
            ManageAccountsCommand = new MobileCommand(() => ShowMessage(MobileStrings.StartCopying, MobileStrings.YouDontHaveLinkedTradingAccountsAvailableForCopying));
            IStrategyProvider s = strategyProvider;
            // Tracked at construction, so each instance of the screen reports exactly one opened
            // event.
            _analyticService.Track(new StartCopyingOpenedEvent(s.Id, s.CreationTime, s.AllTimeRoi, s.Leverage, s.Details?.DepositCurrency, s.IsLive));
        }

        public string AnalyticScreenId => "CopyStartCopying";

        public bool IsInitialized => true;

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

        public IAccountSelectorViewModel AccountSelectorViewModel => _selector;

        public decimal Amount
        {
            get => _amount;
            set
            {
                SetProperty(ref _amount, value);
                // Runs even when the value is unchanged, which re-checks the amount against the
                // current balance.
                Validate();
            }
        }

        /// <summary>
        /// Falls back to 2 decimals when no account is selected.
        /// </summary>
        public int AssetDigits => _selector.SelectedAccount?.Account.DepositCurrencyDigits ?? 2;

        /// <summary>
        /// Example: a balance of 1234.5 with 2 digits gives "1,234.50" under an English culture.
        /// With no account or no balance, the text is a dash.
        /// </summary>
        public string AvailableFundsFormatted => _selector.SelectedAccount?.Account.Balance?.ToString("N" + AssetDigits, CultureInfo.CurrentCulture) ?? "-";

        public IStartCopyingFeesViewModel FeesViewModel { get; }

        public IStartCopyingWarningsViewModel WarningsViewModel => _rules;

        public IStartCopyingErrorsViewModel ErrorsViewModel => _rules;

        public IMobileCommand StartCopyingCommand => _startCopyingCommand;

        public IMobileCommand ShowAmountInfoCommand { get; }

        public IMobileCommand ManageAccountsCommand { get; }

        /// <summary>
        /// Detaches from the selector, then releases the rules together with their validator, and
        /// the command.
        /// </summary>
        public void Dispose()
        {
            _selector.SelectedAccountChanged -= OnAccountChanged;
            _rules.Dispose();
            _startCopyingCommand.Dispose();
        }

        private void OnAccountChanged()
        {
            RaisePropertyChanged(nameof(AssetDigits));
            RaisePropertyChanged(nameof(AvailableFundsFormatted));
            Validate();
        }

        /// <summary>
        /// Sets or clears the amount's error and then re-queries the start command. Example with
        /// balance 500 and minimum investment 100: 600 gives the available-funds text, 50 gives the
        /// minimum-investment text, and 0 or 200 gives no error. Without a known balance, only the
        /// minimum is checked.
        /// </summary>
        private void Validate()
        {
            decimal? balance = _selector.SelectedAccount?.Account.Balance;
            Errors[nameof(Amount)] = balance.HasValue && _amount > balance.Value
                ? string.Format(MobileStrings.Copy_AddFunds_AvailableFundsTemplate, AvailableFundsFormatted)
                : _amount > 0 && _amount < _strategyProvider.MinInvestment
                    ? $"{MobileStrings.Copy_MinimumInvestment}: {FeesViewModel.MinInvestmentString}"
                    : null;
            // The error list feeds the command's can-execute, so the command must be re-queried
            // after every validation.
            _startCopyingCommand.RaiseCanExecuteChanged();
        }

        private async System.Threading.Tasks.Task StartAsync()
        {
            // Uses PublicCancellationToken.None, so leaving the screen does not cancel the
            // request.
            StartCopyingResult result = await _copyingManagementService.StartCopyingAsync(
                _strategyProvider, _amount, 0, _selector.SelectedAccount.Account, PublicCancellationToken.None);
            if (result.Succeed)
            {
                IStrategyProvider s = _strategyProvider;
                _analyticService.Track(new CopyingStartedEvent(s.Id, s.CreationTime, s.AllTimeRoi, s.Leverage, s.Details?.DepositCurrency, s.IsLive, _amount));
                // Only a successful start tracks the event and closes the screen; after a failure
                // the screen stays open for another try.
                _navigationService.Close(this);
                return;
            }

            // Shows the error's description, or its code when there is no description.
            ShowMessage(MobileStrings.Error_WithExclamationPoint, result.Error?.Description ?? result.Error?.ErrorCode);
        }

        private void ShowMessage(string title, string content)
        {
            // The dialog task is not awaited, so callers return at once.
            _dialogService.ShowMessageBoxAsync(title, content, MobileStrings.OK, PublicCancellationToken.None);
        }
    }
}
