/*
 * Maps chat message view models to recycler view types, layouts and view holders for the live chat
 * list. GetItemViewType turns each item into a type number. That number then picks both the layout
 * id and the holder factory, so all three switches must use the same constants. Unknown items and
 * unknown type numbers throw ArgumentOutOfRangeException.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.ChatApp;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public class LiveChatMessageTemplateSelector : IExtendedTemplateSelector
    {
        public const int BrokerMessageViewType = 1;
        public const int TraderMessageViewType = 2;

        public int GetItemViewType(object viewModel)
        {
            // Broker is checked first, so an object that implements both interfaces is treated as
            // a broker message.
            if (viewModel is IBrokerChatMessageViewModel)
            {
                return BrokerMessageViewType;
            }

            if (viewModel is ITraderChatMessageViewModel)
            {
                return TraderMessageViewType;
            }

            // The message includes the runtime type name, or "null" when the item itself is null.
            throw new ArgumentOutOfRangeException($"Unknown view model type: {viewModel?.GetType().FullName ?? "null"}");
        }

        public int GetItemLayoutId(int fromViewType)
        {
            switch (fromViewType)
            {
                case BrokerMessageViewType:
                    return Resource.Layout.BrokerChatMessageView;

                case TraderMessageViewType:
                    return Resource.Layout.TraderChatMessageView;

                default:
                    throw new ArgumentOutOfRangeException($"Unknown view type: {fromViewType}.");
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case BrokerMessageViewType:
                    return (itemView, context) => new BrokerChatMessageRecyclerViewHolder(itemView, context);

                case TraderMessageViewType:
                    return (itemView, context) => new TraderChatMessageRecyclerViewHolder(itemView, context);

                default:
                    throw new ArgumentOutOfRangeException($"Unknown view type: {viewType}.");
            }
        }

        public bool IsClickable(int viewType)
        {
            // No message row is clickable, whatever its view type.
            return false;
        }
    }
}
