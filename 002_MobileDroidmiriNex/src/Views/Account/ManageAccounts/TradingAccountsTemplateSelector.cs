/*
 * Tells the trading accounts recycler view how to show each item. A sharing-status group becomes
 * view type 1 and a trading account becomes type 2. The type then selects both the layout to
 * inflate and the function that wraps the inflated view in a holder. An unknown type throws
 * ArgumentOutOfRangeException naming the bad value, and only account rows are clickable.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Accounts;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class TradingAccountsTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// Ids start at 1 here, unlike the 0 and 1 in the linked-accounts selector. They only have
        /// to match across the switches in this class.
        /// </summary>
        private const int SharedStatusGroup = 1;
        private const int Account = 2;

        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                case SharedStatusGroup:
                    return Resource.Layout.shared_status_group_template;
                case Account:
                    return Resource.Layout.template_trading_account;
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $@"Unsupported {nameof(viewType)}: {viewType}");
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case SharedStatusGroup:
                    return CreateSharingStatusGroupViewHolder;
                case Account:
                    return CreateTradingAccountViewHolder;
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $@"Unsupported {nameof(viewType)}: {viewType}");
            }
        }

        public bool IsClickable(int viewType)
        {
            return viewType == Account;
        }

        /// <summary>
        /// Case order settles overlaps, so an item implementing both interfaces becomes a group
        /// row. A null item matches neither type pattern and reaches default. There it gets
        /// ArgumentNullException instead of the out-of-range error, whose message would call
        /// item.GetType().
        /// </summary>
        public int GetItemViewType(object item)
        {
            switch (item)
            {
                case IAccountSharingStatusGroupViewModel _:
                    return SharedStatusGroup;
                case ITradingAccountViewModel _:
                    return Account;

                default:
                    if (item == null)
                        throw new ArgumentNullException(nameof(item));

                    throw new ArgumentOutOfRangeException(nameof(item), $@"Unsupported item: {item} of type {item.GetType().Name}");
            }
        }

        /// <summary>
        /// Both factories fit the Func signature returned by GetViewHolderCreator, so they are
        /// handed out as method groups.
        /// </summary>
        private static MvxRecyclerViewHolder CreateSharingStatusGroupViewHolder(View itemView, IMvxAndroidBindingContext context)
        {
            return new SharingStatusGroupViewHolder(itemView,context);
        }

        private static MvxRecyclerViewHolder CreateTradingAccountViewHolder(View itemView, IMvxAndroidBindingContext context)
        {
            return new TradingAccountViewHolder(itemView, context);
        }
    }
}
