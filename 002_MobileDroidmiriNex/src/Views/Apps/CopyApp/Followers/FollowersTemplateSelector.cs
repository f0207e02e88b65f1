/*
 * Maps follower-screen list items to recycler view types, item layouts and view-holder factories.
 * GetItemViewType turns an item into one of three private integer codes by its view-model
 * interface. The recycler hands that code back to GetItemLayoutId and GetViewHolderCreator, so all
 * three switches must agree on the same constants. Null items and items of any other type raise
 * exceptions instead of falling back to a default layout.
 */
using System;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class FollowersTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// These codes are the only values the two lookup methods accept; any other viewType throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private const int Broker = 1;
        private const int ParentAccount = 2;
        private const int Follower = 3;

        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                case Broker:
                    return Resource.Layout.account_purposes_broker_view;
                case ParentAccount:
                    return Resource.Layout.expandable_parent_account_view;
                case Follower:
                    return Resource.Layout.follower_item_view;
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case Broker:
                    return CreateBrokerViewHolder;
                case ParentAccount:
                    return CreateExpandableParentAccountViewHolder;
                case Follower:
                    return CreateFollowerRecyclerViewHolder;
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        /// <summary>
        /// True for every code this selector produces and false for anything else, so every row it
        /// lays out is clickable.
        /// </summary>
        public bool IsClickable(int viewType)
        {
            return viewType == Broker || viewType == ParentAccount || viewType == Follower;
        }

        public int GetItemViewType(object item)
        {
            // Cases are tested in order, so an item implementing several of these interfaces gets
            // the first match; for example, a view model implementing both IBrokerViewModel and
            // IFollowerViewModel gets code 1.
            switch (item)
            {
                case IBrokerViewModel _:
                    return Broker;
                case IExpandableParentAccountViewModel _:
                    return ParentAccount;
                case IFollowerViewModel _:
                    return Follower;
                // A type pattern never matches null, so a null item falls through to this case and
                // gets ArgumentNullException rather than the generic out-of-range error.
                case null:
                    throw new ArgumentNullException(nameof(item));
                default:
                    throw new ArgumentOutOfRangeException(nameof(item), $"Unsupported item: {item} of type {item.GetType().Name}");
            }
        }

        /// <summary>
        /// Method groups matching the Func signature returned by GetViewHolderCreator; each wraps
        /// an already inflated item view and its binding context in the matching holder.
        /// </summary>
        private static MvxRecyclerViewHolder CreateBrokerViewHolder(View itemView, IMvxAndroidBindingContext context)
        {
            return new BrokerViewHolder(itemView, context);
        }

        private static MvxRecyclerViewHolder CreateExpandableParentAccountViewHolder(View itemView, IMvxAndroidBindingContext context)
        {
            return new ExpandableParentAccountViewHolder(itemView, context);
        }

        private static MvxRecyclerViewHolder CreateFollowerRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
        {
            return new FollowerRecyclerViewHolder(itemView, context);
        }
    }
}
