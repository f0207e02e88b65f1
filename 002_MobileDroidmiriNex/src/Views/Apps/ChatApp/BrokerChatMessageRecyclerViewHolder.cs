/*
 * Binds a broker's chat message in the live chat list. The shared chat message holder base does
 * the common work, and the overridden properties hand it this layout's message, date and
 * attachment views. This holder adds a broker name label, which the binding fills and
 * UpdatePreview also sets directly.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.ChatApp;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public class BrokerChatMessageRecyclerViewHolder : BaseChatMessageRecyclerViewHolder<IBrokerChatMessageViewModel>
    {
        public BrokerChatMessageRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IBrokerChatMessageViewModel>, IBrokerChatMessageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(BrokerNameTextView, vm => vm.BrokerName);
        }

        public override void UpdatePreview(object viewModel)
        {
            base.UpdatePreview(viewModel);

            // UpdatePreview accepts any object. When it is not a broker message view model,
            // including null, only the base preview runs and the name label is left as it was.
            var brokerChatMessageViewModel = viewModel as IBrokerChatMessageViewModel;

            if (brokerChatMessageViewModel == null)
            {
                return;
            }

            BrokerNameTextView.Text = brokerChatMessageViewModel.BrokerName;
        }

        protected override TextView MessageTextView => FindViewById<TextView>(Resource.Id.broker_chat_message_view_message_text_view);
        protected override TextView MessageDateTextView => FindViewById<TextView>(Resource.Id.broker_chat_message_view_date_text_view);
        protected override ChatMessageAttachmentView AttachmentView => FindViewById<ChatMessageAttachmentView>(Resource.Id.broker_chat_message_view_attachment_view);

        /// <summary>
        /// Resolved by id through the holder on every access, not cached.
        /// </summary>
        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.broker_chat_message_view_broker_name_text_view);
    }
}
