/*
 * Binds a message sent by the trader in the live chat list. It points the shared chat message
 * holder base at the trader layout's message, date and attachment views.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Apps.ChatApp;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public class TraderChatMessageRecyclerViewHolder : BaseChatMessageRecyclerViewHolder<ITraderChatMessageViewModel>
    {
        public TraderChatMessageRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The name label is set once to the localized "You" string. The broker holder binds
            // its name label instead.
            view.FindViewById<TextView>(Resource.Id.trader_chat_message_view_trader_name_text_view).Text = MobileStrings.You;
        }

        protected override TextView MessageDateTextView => FindViewById<TextView>(Resource.Id.trader_chat_message_view_date_text_view);
        protected override ChatMessageAttachmentView AttachmentView => FindViewById<ChatMessageAttachmentView>(Resource.Id.trader_chat_message_view_attachment_view);
        protected override TextView MessageTextView => FindViewById<TextView>(Resource.Id.trader_chat_message_view_message_text_view);
    }
}
