/*
 * Chooses, for each row of a blotter list, which Android layout to inflate and which view holder
 * to build for it, keyed by the row's BlotterItemType. GetItemKind reads that type from the bound
 * view model. The type is then the key into two lookup tables: one maps a kind to a layout
 * resource id, the other to a factory that wraps an inflated view and a binding context in a view
 * holder. Both tables list the same forty kinds, and many kinds share a layout and a holder class.
 * TemplateSelectorBase decides when these members are read and in what order.
 */
using System.Collections.Generic;
using Android.Views;
using Common.Domain.Blotter.Events;
using Mobile.Droid.miriNex.Views.Blotter.BrokerMessages;
using Mobile.Droid.miriNex.Views.Blotter.Copy;
using Mobile.Droid.miriNex.Views.Blotter.FxStreetNews;
using Mobile.Droid.miriNex.Views.Blotter.Trade;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.Blotter.Items;
using R = Mobile.Droid.miriNex.Resource.Layout;
using IMvxAndroidBindingContext = MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>
    /// Holds no mutable state of its own: both tables are built once, when an instance is created,
    /// and nothing here changes them afterwards.
    /// </summary>
    public class BlotterItemTemplateSelector : TemplateSelectorBase<BlotterItemType>
    {
        /// <summary>
        /// Returns true without looking at any item, so from this class every blotter row reports
        /// the same clickability regardless of its kind.
        /// </summary>
        protected override bool IsViewClickable => true;
        /// <summary>
        /// The cast assumes every item in the list implements IBlotterItemViewModel. Any other
        /// object throws InvalidCastException, and a null item throws NullReferenceException when
        /// ItemType is read. For example, a view model whose ItemType is BlotterItemType.Deposit
        /// yields Deposit, which selects R.BlotterItemDeposit below.
        /// </summary>
        protected override BlotterItemType GetItemKind(object item) => ((IBlotterItemViewModel)item).ItemType;

        /// <summary>
        /// Maps each kind to the layout the row inflates. Several kinds share one layout.
        /// OrderAccepted, OrderExpired, CopyStrategy, OneSidedMatch and StrategyRuleError all use
        /// BlotterItemCopyStrategy, and the five CopyFollowing kinds all use
        /// BlotterItemCopyFollowingStrategyProvider. The FxStreet kinds split by image: News and
        /// Analysis get the with-image layout, while Calendar and Event get the plain one. These
        /// entries are index initializers, which call the setter. So a duplicated key silently
        /// keeps its last value instead of throwing as Add would.
        /// </summary>
        protected override Dictionary<BlotterItemType, int> ViewKindToLayoutIdDictionary { get; } = new Dictionary<BlotterItemType, int>
        {
            [BlotterItemType.Unknown] = R.BlotterItemUnknown,
            [BlotterItemType.CtidLogin] = R.BlotterItemCtidLogin,
            [BlotterItemType.EconomicCalendar] = R.BlotterItemEconomicCalendar,
            [BlotterItemType.Target] = R.BlotterItemTarget,
            [BlotterItemType.Autochartist] = R.BlotterItemAutochartist,
            [BlotterItemType.MarketOrderFilled] = R.BlotterItemMarketOrderFilled,
            [BlotterItemType.Deposit] = R.BlotterItemDeposit,
            [BlotterItemType.Withdrawal] = R.BlotterItemWithdrawal,
            [BlotterItemType.PendingOrderFilled] = R.BlotterItemPendingOrderFilled,
            [BlotterItemType.OrderRejected] = R.BlotterItemOrderRejected,
            [BlotterItemType.AccountCreated] = R.BlotterItemAccountCreated,
            [BlotterItemType.OrderAccepted] = R.BlotterItemCopyStrategy,
            [BlotterItemType.OrderExpired] = R.BlotterItemCopyStrategy,
            [BlotterItemType.CopyStrategy] = R.BlotterItemCopyStrategy,
            [BlotterItemType.OneSidedMatch] = R.BlotterItemCopyStrategy,
            [BlotterItemType.StrategyRuleError] = R.BlotterItemCopyStrategy,
            [BlotterItemType.CopyReceivedCommissions] = R.BlotterItemCopyStrategyReceivedCommissions,
            [BlotterItemType.CopyPaidCommissions] = R.BlotterItemCopyStrategyPaidBy,
            [BlotterItemType.CopyFollowingStarted] = R.BlotterItemCopyFollowingStrategyProvider,
            [BlotterItemType.CopyFollowingStopped] = R.BlotterItemCopyFollowingStrategyProvider,
            [BlotterItemType.CopyFollowingAddedFunds] = R.BlotterItemCopyFollowingStrategyProvider,
            [BlotterItemType.CopyFollowingWithdrewFunds] = R.BlotterItemCopyFollowingStrategyProvider,
            [BlotterItemType.CopyFollowingStrategyClosed] = R.BlotterItemCopyFollowingStrategyProvider,
            [BlotterItemType.CopyFollowerStartedCopying] = R.BlotterItemCopyFollowerStartedCopying,
            [BlotterItemType.CopyFollowerCreatedCopying] = R.BlotterItemCopyFollowerStartedCopying,
            [BlotterItemType.CopyFollowerStoppedCopying] = R.BlotterItemCopyFollowerStoppedCopying,
            [BlotterItemType.CopyFollowerAddedFunds] = R.BlotterItemCopyFollowerAddedFunds,
            [BlotterItemType.CopyFollowerWithdrewFunds] = R.BlotterItemCopyFollowerWithdrewFunds,
            [BlotterItemType.FxStreetNewsItem] = R.BlotterItemFxStreetNewsItemWithImage,
            [BlotterItemType.FxStreetCalendarItem] = R.BlotterItemFxStreetNewsItem,
            [BlotterItemType.FxStreetAnalysisItem] = R.BlotterItemFxStreetNewsItemWithImage,
            [BlotterItemType.FxStreetEventItem] = R.BlotterItemFxStreetNewsItem,
            [BlotterItemType.PositionModified] = R.BlotterItemPositionModified,
            [BlotterItemType.PositionClosed] = R.BlotterItemPositionClosed,
            [BlotterItemType.BrokerMessageNews] = R.BlotterItemBrokerMessageNews,
            [BlotterItemType.BrokerMessageNewsWithImage] = R.BlotterItemBrokerMessageNewsWithImage,
            [BlotterItemType.BrokerMessageOpenAffectedSymbols] = R.BlotterItemBrokerMessageOpenAffectedSymbols,
            [BlotterItemType.BrokerMessageOpenAffectedSymbolsWithImage] = R.BlotterItemBrokerMessageOpenAffectedSymbolsWithImage,
            [BlotterItemType.BrokerMessageCreateNewOrder] = R.BlotterItemBrokerMessageCreateOrder,
            [BlotterItemType.BrokerMessageCreateNewOrderWithImage] = R.BlotterItemBrokerMessageCreateOrderWithImage,
        };

        /// <summary>
        /// Maps each kind to a factory that creates a fresh view holder for a view and its binding
        /// context. It must cover the same kinds as the layout table, and each holder has to suit
        /// the layout chosen there. Adding or moving a kind means editing both tables together. For
        /// example, FxStreetCalendarItem pairs the plain BlotterItemFxStreetNewsItem layout with
        /// FxStreetNewsItemViewHolder. FxStreetNewsItem pairs the with-image layout with
        /// FxStreetNewsItemWithImageViewHolder. Likewise, CopyFollowerStartedCopying and
        /// CopyFollowerCreatedCopying share both the BlotterItemCopyFollowerStartedCopying layout
        /// and CopyFollowerStartedCreatedCopyingItemsViewHolder. Each lambda only forwards its two
        /// arguments to a constructor, so any setup or binding happens inside the holder classes.
        /// </summary>
        protected override Dictionary<BlotterItemType, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } =
            new Dictionary<BlotterItemType, ViewHolderFactory>
            {
                [BlotterItemType.Unknown] = (view, context) => new UnknownBlotterItemViewHolder(view, context),
                [BlotterItemType.CtidLogin] = (view, context) => new CtidLoginItemViewHolder(view, context),
                [BlotterItemType.EconomicCalendar] = (view, context) => new EconomicCalendarItemViewHolder(view, context),
                [BlotterItemType.Target] = (view, context) => new TargetItemViewHolder(view, context),
                [BlotterItemType.Autochartist] = (view, context) => new AutochartistItemViewHolder(view, context),
                [BlotterItemType.MarketOrderFilled] = (view, context) => new MarketOrderFilledItemViewHolder(view, context),
                [BlotterItemType.Deposit] = (view, context) => new DepositItemViewHolder(view, context),
                [BlotterItemType.Withdrawal] = (view, context) => new WithdrawalItemViewHolder(view, context),
                [BlotterItemType.PendingOrderFilled] = (view, context) => new PendingOrderFilledItemViewHolder(view, context),
                [BlotterItemType.OrderRejected] = (view, context) => new OrderRejectedItemViewHolder(view, context),
                [BlotterItemType.AccountCreated] = (view, context) => new AccountCreatedItemViewHolder(view, context),
                [BlotterItemType.OrderAccepted] = (view, context) => new CopyStrategyItemViewHolder(view, context),
                [BlotterItemType.OrderExpired] = (view, context) => new CopyStrategyItemViewHolder(view, context),
                [BlotterItemType.CopyStrategy] = (view, context) => new CopyStrategyItemViewHolder(view, context),
                [BlotterItemType.OneSidedMatch] = (view, context) => new CopyStrategyItemViewHolder(view, context),
                [BlotterItemType.StrategyRuleError] = (view, context) => new CopyStrategyItemViewHolder(view, context),
                [BlotterItemType.CopyFollowingStarted] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
                [BlotterItemType.CopyFollowingStopped] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
                [BlotterItemType.CopyFollowingAddedFunds] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
                [BlotterItemType.CopyFollowingWithdrewFunds] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
                [BlotterItemType.CopyFollowingStrategyClosed] = (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context),
                [BlotterItemType.CopyReceivedCommissions] = (view, context) => new CopyReceivedCommissionsItemViewHolder(view, context),
                [BlotterItemType.CopyPaidCommissions] = (view, context) => new CopyPaidCommissionsItemViewHolder(view, context),
                [BlotterItemType.CopyFollowerStartedCopying] = (view, context) => new CopyFollowerStartedCreatedCopyingItemsViewHolder(view, context),
                [BlotterItemType.CopyFollowerCreatedCopying] = (view, context) => new CopyFollowerStartedCreatedCopyingItemsViewHolder(view, context),
                [BlotterItemType.CopyFollowerStoppedCopying] = (view, context) => new CopyFollowerStoppedCopyingItemViewHolder(view, context),
                [BlotterItemType.CopyFollowerAddedFunds] = (view, context) => new CopyFollowerAddedFundsItemViewHolder(view, context),
                [BlotterItemType.CopyFollowerWithdrewFunds] = (view, context) => new CopyFollowerWithdrewFundsItemViewHolder(view, context),
                [BlotterItemType.FxStreetNewsItem] = (view, context) => new FxStreetNewsItemWithImageViewHolder(view, context),
                [BlotterItemType.FxStreetCalendarItem] = (view, context) => new FxStreetNewsItemViewHolder(view, context),
                [BlotterItemType.FxStreetAnalysisItem] = (view, context) => new FxStreetNewsItemWithImageViewHolder(view, context),
                [BlotterItemType.FxStreetEventItem] = (view, context) => new FxStreetNewsItemViewHolder(view, context),
                [BlotterItemType.PositionModified] = (view, context) => new PositionModifiedItemViewHolder(view, context),
                [BlotterItemType.PositionClosed] = (view, context) => new PositionClosedItemViewHolder(view, context),
                [BlotterItemType.BrokerMessageNews] = (view, context) => new BrokerMessageNewsViewHolder(view, context),
                [BlotterItemType.BrokerMessageNewsWithImage] = (view, context) => new BrokerMessageNewsWithImageViewHolder(view, context),
                [BlotterItemType.BrokerMessageOpenAffectedSymbols] = (view, context) => new BrokerMessageOpenAffectedSymbolsViewHolder(view, context),
                [BlotterItemType.BrokerMessageOpenAffectedSymbolsWithImage] = (view, context) => new BrokerMessageOpenAffectedSymbolsWithImageViewHolder(view, context),
                [BlotterItemType.BrokerMessageCreateNewOrder] = (view, context) => new BrokerMessageCreateOrderViewHolder(view, context),
                [BlotterItemType.BrokerMessageCreateNewOrderWithImage] = (view, context) => new BrokerMessageCreateOrderWithImageViewHolder(view, context),
            };
    }
}
