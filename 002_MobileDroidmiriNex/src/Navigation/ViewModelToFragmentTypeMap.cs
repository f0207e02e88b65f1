/*
 * Maps each registered view model type to the Android fragment or dialog fragment type that
 * displays it, using one static dictionary built when the class is first used. Navigation code
 * passes a view model's Type to GetFragmentTypeForViewModel, which looks it up by exact key and
 * throws, with a hint on where to register, when there is no match. GetIndexOfViewModelType
 * returns where a view model type sits among the dictionary's keys, not a fragment type. Several
 * view models share one fragment, so the mapping only works from view model to fragment. No code
 * here adds entries after construction, so every new screen must be added to the initializer.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Filter.Accounts;
using Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Apps.Blotter.Items.Autochartist;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Apps.Blotter.Items.Target;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements;
using Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds;
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment;
using Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying;
using Mobile.ViewModels.Apps.CopyApp.Help;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Elronex;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.Browser.Internal;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.CId.Elronex;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Elronex;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using Mobile.ViewModels.Dialogs.PromptReview;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.Dialogs.ShareAccountDialog;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.MaintenanceMode;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using Mobile.ViewModels.PartnerProgram.SimpleShare;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Elronex;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Mobile.ViewModels.TestTools.Features;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels;
using Mobile.ViewModels.TestTools.StartupPerformance;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents;
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;
using Mobile.Droid.ViewModels.Apps.Copy;
using Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.Droid.ViewModels.Chart;
using Mobile.Droid.ViewModels.CId;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Droid.ViewModels.TestTools.Flags;
using Mobile.Droid.miriNex.Infrastructure.Dialogs;
using Mobile.Droid.miriNex.TestInstrumentation.AllFlags;
using Mobile.Droid.miriNex.TestInstrumentation.Features;
using Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport;
using Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport.Tabs;
using Mobile.Droid.miriNex.TestInstrumentation.Startup;
using Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Account;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.Apps.ChatApp;
using Mobile.Droid.miriNex.Views.Apps.CopyApp;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AddFunds;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.RemoveFunds;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.RestartCopying;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.SetEquityStopLoss;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StopCopying;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Help;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.History;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Deposit;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Elronex;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Withdrawal;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder.Elronex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Modify;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Blotter.BrokerMessages.Details;
using Mobile.Droid.miriNex.Views.Blotter.Filter;
using Mobile.Droid.miriNex.Views.Browser;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart;
using Mobile.Droid.miriNex.Views.Chart.Indicators;
using Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator;
using Mobile.Droid.miriNex.Views.Chart.Options;
using Mobile.Droid.miriNex.Views.Chart.PriceAlerts;
using Mobile.Droid.miriNex.Views.Chart.Settings.Period;
using Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp.Details;
using Mobile.Droid.miriNex.Views.Chart.Targets.Settings;
using Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral.Details;
using Mobile.Droid.miriNex.Views.CId;
using Mobile.Droid.miriNex.Views.CId.Solsato;
using Mobile.Droid.miriNex.Views.CId.Elronex;
using Mobile.Droid.miriNex.Views.CId.WebViewLogin;
using Mobile.Droid.miriNex.Views.MaintenanceMode;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.History;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Transactions;
using Mobile.Droid.miriNex.Views.PartnerProgram.SimpleShare;
using Mobile.Droid.miriNex.Views.ProfileManagement;
using Mobile.Droid.miriNex.Views.PromptReview;
using Mobile.Droid.miriNex.Views.Settings;
using Mobile.Droid.miriNex.Views.Settings.Alerts;
using Mobile.Droid.miriNex.Views.Settings.QuickTradeSettings;
using Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols;
using Mobile.Droid.miriNex.Views.TestInstrumentation;

namespace Mobile.Droid.miriNex.Navigation
{
    /// <summary>
    /// Type safe method to link ViewModels to Fragments
    /// </summary>
    public static class ViewModelToFragmentTypeMap
    {
        /// <summary>
        /// Keys are view model types and values are the fragment types created for them. The
        /// collection initializer calls Add for each pair, so a repeated key would throw
        /// ArgumentException while the static field is initialized. That would show up as a
        /// TypeInitializationException on the first call to either method and leave the class
        /// unusable. Values may repeat: BlotterFilterSettingsView serves the four blotter filter
        /// view models (TradingCentral and Autochartist symbol aliases, broker messages and
        /// accounts). AutochartistDetailsView and TradingCentralTargetDetailsView each serve both a
        /// trade-app view model and a blotter view model. Three keys are interface types, and they
        /// match only when callers pass that interface Type itself.
        /// </summary>
        private static readonly Dictionary<Type, Type> _map = new Dictionary<Type, Type>
        {
            { typeof(TradeAppViewModel), typeof(TradeAppView) },
            { typeof(CIdLoginViewModel), typeof(CIdLoginView) },
            { typeof(CIdCreateAccountViewModel), typeof(CIdCreateAccountView) },
            { typeof(SolsatoAuthenticationViewModel), typeof(SolsatoAuthenticationView) },
            { typeof(WebViewSignInViewModel), typeof(WebViewSignInView) },
            { typeof(OAuthWebViewSignInViewModel), typeof(OAuthWebViewSignInView) },
            { typeof(CreateDemoAccountViewModel), typeof(CreateDemoAccountView) },
            { typeof(CreateLiveAccountViewModel), typeof(CreateLiveAccountView) },
            { typeof(ManageAccountsViewModel), typeof(ManageAccountsView) },
            { typeof(TradingAccountsViewModel), typeof(TradingAccountsView) },
            { typeof(ElronexManageAccountsViewModel), typeof(ElronexManageAccountsView) },
            { typeof(IndicatorCollectionViewModel), typeof(IndicatorCollectionView) },
            { typeof(ChartOptionsPageViewModel), typeof(ChartOptionListView) },
            { typeof(PhoneFullScreenChartViewModel), typeof(FullScreenChartView) },
            { typeof(DealDetailsViewModel), typeof(DealDetailsView) },
            { typeof(CIdPositionDetailsPageViewModel), typeof(CIdPositionDetailsPageView) },
            { typeof(ModifyPendingOrderViewModel), typeof(ModifyPendingOrderView) },
            { typeof(CreateNewAlertViewModel), typeof(CreateNewAlertView) },
            { typeof(FindAndAddSymbolTreeViewModel), typeof(FindAndAddSymbolTreeView) },
            { typeof(HistoryFilterViewModel), typeof(HistoryFilterView) },
            { typeof(AddIndicatorViewModel), typeof(AddIndicatorView) },
            { typeof(CloseFilteredPositionsViewModel), typeof(CloseFilteredPositionsView) },
            { typeof(ExtendedCloseFilteredPositionsViewModel), typeof(ExtendedCloseFilteredPositionsView) },
            { typeof(EditWatchlistViewModel), typeof(EditWatchlistView) },
            { typeof(SettingsViewModel), typeof(SettingsView) },
            { typeof(CreateOrderViewModel), typeof(CreateOrderView) },
            { typeof(ModifyPositionTabbedViewModel), typeof(ModifyPositionTabbedView) },
            { typeof(SymbolOverviewViewModel), typeof(SymbolOverviewView) },
            { typeof(DroidAlertsSettingsTabViewModel), typeof(AlertsSettingsTabView) },
            { typeof(GenericQuickTradeSettingsTabViewModel), typeof(QuickTradeSettingsView) },
            { typeof(GeneralSettingsTabViewModel), typeof(GeneralSettingsView) },
            { typeof(ModifyPositionProtectTabViewModel), typeof(ModifyPositionProtectTabView) },
            { typeof(ModifyPositionMainTabViewModel), typeof(ModifyPositionMainTabView) },
            { typeof(ModifyPositionDetailsTabViewModel), typeof(ModifyPositionDetailsView) },
            { typeof(ModifyPositionChartTabViewModel), typeof(ModifyPositionChartTabView) },
            { typeof(SymbolOverviewRegularTradeMainTabViewModel), typeof(SymbolOverviewRegularTradeMainTabView) },
            { typeof(SymbolOverviewQuickTradeMainTabViewModel), typeof(SymbolOverviewQuickTradeMainTabView) },
            { typeof(WatchlistTabViewModel), typeof(WatchlistTabView) },
            { typeof(MainOrdersTabViewModel), typeof(MainOrdersTabView) },
            { typeof(MainPositionsTabViewModel), typeof(MainPositionsTabView) },
            { typeof(MainPriceAlertsTabViewModel), typeof(MainPriceAlertsTabView) },
            { typeof(MainHistoryTabViewModel), typeof(MainHistoryTabView) },
            { typeof(SymbolOrdersTabViewModel), typeof(SymbolOrdersTabView) },
            { typeof(SymbolPositionsTabViewModel), typeof(SymbolPositionsTabView) },
            { typeof(SymbolPriceAlertsTabViewModel), typeof(SymbolPriceAlertsTabView) },
            { typeof(SymbolHistoryTabViewModel), typeof(SymbolHistoryTabView) },
            { typeof(TransactionsTabViewModel), typeof(TransactionsTabView) },
            { typeof(BonusesTabViewModel), typeof(BonusesTabView) },
            { typeof(ActivateAccountViewModel), typeof(ActivateAccountView) },
            { typeof(FilterEventsViewModel), typeof(FilterEventsView) },
            { typeof(TradingCentralSymbolAliasesViewModel), typeof(BlotterFilterSettingsView) },
            { typeof(AutochartistSymbolAliasesViewModel), typeof(BlotterFilterSettingsView) },
            { typeof(BrokerMessagesViewModel), typeof(BlotterFilterSettingsView) },
            { typeof(BlotterFilterAccountsViewModel), typeof(BlotterFilterSettingsView) },
            { typeof(DuplicatePopularMarketWatchlistDialogFragmentViewModel), typeof(DuplicatePopularMarketWatchlistDialogFragment) },
            { typeof(EulaViewModel), typeof(EulaDialogFragment) },
            { typeof(SortStrategyProvidersDialogFragmentViewModel), typeof(SortStrategyProvidersDialogFragment) },
            { typeof(DroidChatAttachmentSourcePickerViewModel), typeof(ChatAttachmentSourcePickerView) },
            { typeof(ModelessConfirmationDialogFragmentViewModel), typeof(ModelessConfirmationDialogFragment) },
            { typeof(ModalConfirmationDialogFragmentViewModel), typeof(ModalConfirmationDialogFragment) },
            { typeof(BrokerIsSuspendedDialogViewModel), typeof(BrokerIsSuspendedDialogFragment) },
            { typeof(ChartTutorialConfirmationDialogFragmentViewModel), typeof(ChartTutorialConfirmationDialogFragment) },
            { typeof(ISelectLanguageDialogViewModel), typeof(SelectLanguageDialogFragment) },
            { typeof(AllFlagsViewModel), typeof(AllFlagsView) },
            { typeof(LoadedFeatureMonitorViewModel), typeof(LoadedFeatureMonitorView) },
            { typeof(StartupPerformanceTestToolViewModel), typeof(StartupPerformanceTestToolView) },
            { typeof(MemoryTrafficReportTestToolViewModel), typeof(MemoryTrafficReportTestToolView) },
            { typeof(FundsManagementViewModel), typeof(FundsManagementAppView) },
            { typeof(CopyAppViewModel), typeof(CopyAppView) },
            { typeof(BlotterAppViewModel), typeof(BlotterAppView) },
            { typeof(ChatAppViewModel), typeof(ChatAppView) },
            { typeof(NewMarketOrderTabWrapperViewModel), typeof(NewMarketOrderTabView) },
            { typeof(NewStopLimitPendingOrderTabWrapperViewModel), typeof(NewStopLimitPendingOrderView) },
            { typeof(NewStopPendingOrderTabWrapperViewModel), typeof(NewStopPendingOrderView) },
            { typeof(NewLimitPendingOrderTabWrapperViewModel), typeof(NewLimitPendingOrderView) },
            { typeof(ElronexNewDealTicketTabViewModelWrapperViewModel), typeof(NewDealTicketTabView) },
            { typeof(ElronexResetPasswordViewModel), typeof(ElronexResetPasswordView) },
            { typeof(DepositTabViewModel), typeof(DepositTabView) },
            { typeof(WithdrawalTabViewModel), typeof(WithdrawalTabView) },
            { typeof(ElronexCreateAccountViewModel), typeof(ElronexCreateAccountView) },
            { typeof(ElronexLoginViewModel), typeof(ElronexLoginView) },
            { typeof(ElronexQuickDepositViewModel), typeof(ElronexQuickDepositView) },
            { typeof(PartnerHistoryTabViewModel), typeof(PartnerHistoryTabView) },
            { typeof(ReferTabViewModel), typeof(ReferTabView) },
            { typeof(ReferralCollectionViewModel), typeof(ReferralCollectionTabView) },
            { typeof(SimpleShareViewModel), typeof(SimpleShareView) },
            { typeof(MaintenanceModeViewModel), typeof(MaintenanceModeView) },
            { typeof(PartnerCenterViewModel), typeof(TabbedShareView) },
            { typeof(PartnerTransactionCollectionViewModel), typeof(PartnerTransactionCollectionTabView) },
            { typeof(ElronexQuickTradeSettingsTabViewModel), typeof(ElronexQuickTradeSettingsTabView) },
            { typeof(AssetsSettingsTabViewModel), typeof(AssetsSettingsTabView) },
            { typeof(AddFundsViewModel), typeof(AddFundsView) },
            { typeof(RemoveFundsViewModel), typeof(RemoveFundsView) },
            { typeof(StopCopyingViewModel), typeof(StopCopyingView) },
            { typeof(DrawingCollectionViewModel), typeof(DrawingCollectionView) },
            { typeof(BecomeStrategyProviderPageViewModel), typeof(BecomeStrategyProviderView) },
            { typeof(CopyHelpViewModel), typeof(CopyHelpView) },
            { typeof(CopyingTabViewModel), typeof(CopyingTabView) },
            { typeof(StrategyProviderOverviewTabViewModel), typeof(StrategyProviderOverviewTabView) },
            { typeof(StrategyProviderDescriptionTabViewModel), typeof(StrategyProviderDescriptionTabView) },
            { typeof(StrategyProviderPositionsTabViewModel), typeof(StrategyProviderPositionsTabView) },
            { typeof(StrategyProviderTradeStatisticCardViewModel), typeof(StrategyProviderTradeStatisticCardView) },
            { typeof(StrategyProviderDetailsCardViewModel), typeof(StrategyProviderDetailsCardView) },
            { typeof(FollowerGeneralCardViewModel), typeof(FollowerGeneralCardView) },
            { typeof(StrategyProviderDetailsTabbedViewModel), typeof(StrategyProviderDetailsTabbedView) },
            { typeof(FollowerPerformanceTabViewModel), typeof(FollowerPerformanceTabView) },
            { typeof(FollowerDetailsViewModel), typeof(FollowerDetailsView) },
            { typeof(NewsTimelineViewModel), typeof(NewsTimelineView) },
            { typeof(SetEquityStopLossViewModel), typeof(SetEquityStopLossView) },
            { typeof(StartCopyingViewModel), typeof(StartCopyingView) },
            { typeof(NewsDetailsViewModel), typeof(NewsDetailsView) },
            { typeof(FilteredStrategyProvidersTabViewModel), typeof(FilteredStrategyProvidersTabView) },
            { typeof(FavoriteStrategyProvidersTabViewModel), typeof(FavoriteStrategyProvidersTabView) },
            { typeof(AutochartistDetailsViewModel), typeof(AutochartistDetailsView) },
            { typeof(StrategyProvidersFilterViewModel), typeof(StrategyProvidersFilterView) },
            { typeof(TradingCentralTargetDetailsViewModel), typeof(TradingCentralTargetDetailsView) },
            { typeof(BbspNeutralTargetDetailsScreenViewModel), typeof(BbspNeutralTargetDetailsView) },
            { typeof(BbspLongShortTargetDetailsScreenViewModel), typeof(BbspLongShortTargetDetailsView) },
            { typeof(TargetSettingsViewModel), typeof(TargetSettingsView) },
            { typeof(MarketDepthPageViewModel), typeof(MarketDepthView) },
            { typeof(AffectedSymbolListViewModel), typeof(AffectedSymbolListView) },
            { typeof(PeriodSelectorTabbedViewModel), typeof(PeriodSelectorTabbedView) },
            { typeof(PeriodSelectorStandardTabViewModel), typeof(PeriodSelectorStandardTabView) },
            { typeof(PeriodSelectorHeikinAshiTabViewModel), typeof(PeriodSelectorHeikinAshiTabView) },
            { typeof(PeriodSelectorTickTabViewModel), typeof(PeriodSelectorTickTabView) },
            { typeof(PeriodSelectorRenkoTabViewModel), typeof(PeriodSelectorRenkoTabView) },
            { typeof(PeriodSelectorRangeTabViewModel), typeof(PeriodSelectorRangeTabView) },
            { typeof(PromptReviewViewModel), typeof(PromptReviewDialogFragment) },
            { typeof(BrowserViewModel), typeof(BrowserView) },
            { typeof(HtmlViewerViewModel), typeof(HtmlViewerView) },
            { typeof(ShowFavoriteChartFramePeriodsDialogFragmentViewModel), typeof(ShowFavoriteChartFramePeriodsDialogFragment) },
            { typeof(IForgotPasswordDialogViewModel), typeof(ForgotPasswordDialogFragment) },
            { typeof(CreateFirstAccountInExternalBrowserDialogFragmentViewModel), typeof(CreateFirstAccountInExternalBrowserDialogFragment) },
            { typeof(ChartTutorialDialogFragmentViewModel), typeof(ChartTutorialDialogFragment) },
            { typeof(EmailStatementsViewModel), typeof(EmailStatementsView) },
            { typeof(StartupPerformanceTestToolFullLogTabViewModel), typeof(StartupPerformanceTestToolFullLogTabView) },
            { typeof(StartupPerformanceTestToolCriticalEventsTabViewModel), typeof(StartupPerformanceTestToolCriticalEventsTabView) },
            { typeof(StartupPerformanceTestToolContainerEventsTabViewModel), typeof(StartupPerformanceTestToolContainerEventsTabView) },
            { typeof(StartupPerformanceTestToolHotspotEventsTabViewModel), typeof(StartupPerformanceTestToolHotspotEventsTabView) },
            { typeof(StartupPerformanceTestToolBootstrapEventsTabViewModel), typeof(StartupPerformanceTestToolBootstrapEventsTabView) },
            { typeof(StartupPerformanceTestToolUIEventsTabViewModel), typeof(StartupPerformanceTestToolUIEventsTabView) },
            { typeof(PerformanceMeasureDetailsViewModel), typeof(PerformanceMeasureDetailsView) },
            { typeof(MemoryTrafficReportTestToolAllocationsTabViewModel), typeof(MemoryTrafficReportTestToolAllocationsTabView) },
            { typeof(MemoryTrafficReportTestToolUnboundViewModelsTabViewModel), typeof(MemoryTrafficReportTestToolUnboundViewModelsTabView) },
            { typeof(MemoryTrafficAllocationDetailsViewModel), typeof(MemoryTrafficAllocationDetailsView) },
            { typeof(BlotterAutochartistDetailsViewModel), typeof(AutochartistDetailsView) },
            { typeof(BlotterTargetDetailsViewModel), typeof(TradingCentralTargetDetailsView) },
            { typeof(SelectInvestmentDialogFragmentViewModel), typeof(SelectInvestmentDialogFragment) },
            { typeof(MemoryReportViewModel), typeof(MemoryReportView) },
            { typeof(ShowAffectedSymbolsHtmlViewModel), typeof(ShowAffectedSymbolsHtmlView) },
            { typeof(CreateOrderHtmlViewModel), typeof(CreateOrderDetailsHtmlView) },
            { typeof(ShareAccountDialogViewModel), typeof(ShareAccountDialogFragment) },
            { typeof(ICreateCrossBrokerAccountViewModel), typeof(CreateCrossBrokerAccountView) },
            { typeof(ChartPriceAlertsViewModel), typeof(PriceAlertsView) },
            { typeof(RestartCopyingViewModel), typeof(RestartCopyingView) },
            { typeof(StrategyProviderHistoryTabViewModel), typeof(StrategyProviderHistoryTabView) },
        };

        /// <summary>
        /// Resolves the fragment type by exact Type equality, so a subclass of a registered view
        /// model, or a concrete class behind one of the interface keys, finds no entry unless that
        /// exact Type is also registered. For example, typeof(PartnerCenterViewModel) yields
        /// typeof(TabbedShareView), and typeof(BrokerMessagesViewModel) yields
        /// typeof(BlotterFilterSettingsView).
        /// </summary>
        public static Type GetFragmentTypeForViewModel(Type viewModelType)
        {
            // TryGetValue avoids a bare KeyNotFoundException and lets the method raise an
            // ArgumentException whose message names the missing type and the class where it should
            // be registered. A null viewModelType makes TryGetValue itself throw
            // ArgumentNullException before this check is reached.
            if (!_map.TryGetValue(viewModelType, out var fragmentType))
                throw new ArgumentException($"Cannot find fragment type for viewModel: {viewModelType}. Register new view models in {nameof(ViewModelToFragmentTypeMap)}");

            // Reached only when the lookup succeeds, so the result is never null, because every
            // value in the table comes from a typeof expression.
            return fragmentType;
        }

        /// <summary>
        /// Gives the view model type's position in the key sequence through an IndexOf extension on
        /// the key collection, since Dictionary's KeyCollection has no IndexOf member of its own.
        /// That extension decides what comes back for an unregistered or null type. The position
        /// follows the dictionary's enumeration order, which the Dictionary contract does not
        /// promise to match declaration order. For this table, which is only filled by the
        /// initializer, it follows the entry order in practice. Inserting, removing or moving an
        /// entry therefore shifts the indices of the entries after it; for example,
        /// TradeAppViewModel, listed first, would sit at index 0.
        /// </summary>
        public static int GetIndexOfViewModelType(Type viewModelType) => _map.Keys.IndexOf(viewModelType);
    }
}
