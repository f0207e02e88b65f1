/*
 * Full-screen fragment for the live chat. It shows messages in a reversed list and wires the draft
 * box, send and attach buttons, loading indicator, empty-state text and pending attachment panel
 * to the chat view model. OnLayoutCreated sets up the list's layout manager, CreateBindings
 * installs the item template selector and the bindings, and Localize fills texts from localized
 * strings. Every child view is looked up by id on each access.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public class ChatAppView : BaseFullScreenFragment<IChatAppViewModel>
    {
        protected override int LayoutId => Resource.Layout.ChatAppView;

        protected override void OnLayoutCreated()
        {
            // ReverseLayout puts item 0 at the bottom so the list grows upward. The cast requires
            // the list to use a LinearLayoutManager and throws with any other manager.
            base.OnLayoutCreated();
            ((LinearLayoutManager)ChatMessagesListView.GetLayoutManager()).ReverseLayout = true;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IChatAppViewModel>, IChatAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Installed before the items binding, so each message gets the broker or trader layout
            // and holder. An item of any other type makes the selector throw.
            ChatMessagesListView.SetItemTemplateSelector(new LiveChatMessageTemplateSelector());

            // LastBoundItemPosition flows only back to LastShownItemIndex (OneWayToSource). The
            // draft box is disabled while IsSendingMessage is true. IsAttachFileVisible shows
            // either the attach button or the send button, never both. The list is hidden while
            // loading, and the progress bar is shown then. The intro text is visible only when
            // Messages.Count is 0, and the attachment panel is gone while AttachmentViewModel is
            // null.
            bindingSet.BindItemsSource(ChatMessagesListView, vm => vm.Messages)
                .BindIndexToScroll(ChatMessagesListView, vm => vm.IndexToScroll)
                .BindInvertedVisibility(ChatMessagesListView, vm => vm.LoadingStatusViewModel.IsLoading)
                .BindProperty(ChatMessagesListView, v => v.LastBoundItemPosition, vm => vm.LastShownItemIndex, MvxBindingMode.OneWayToSource)
                .BindProperty(DraftMessageEditText, v => v.Text, vm => vm.DraftMessage, MvxBindingMode.Default)
                .BindProperty(DraftMessageEditText, v => v.Enabled, vm => vm.IsSendingMessage, InvertedBooleanConverter.Instance, null, MvxBindingMode.OneWay)
                .BindInvertedVisibility(SendMessageButton, vm => vm.IsAttachFileVisible)
                .BindClickAndEnability(SendMessageButton, vm => vm.SendMessageCommand)
                .BindVisibility(AttachFileButton, vm => vm.IsAttachFileVisible)
                .BindClickAndEnability(AttachFileButton, vm => vm.ShowAttachmentSourcePickerCommand)
                .BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading)
                .BindVisibility(MessagesEmptyIntroductionTextView, vm => vm.Messages.Count, converter: ZeroToVisibleOtherwiseToGoneConverter.Instance)
                .BindVisibility(AttachmentContainer, vm => vm.AttachmentViewModel, converter: NullToGoneNotNullToVisibleConverter.Instance)
                .BindText(AttachmentNameTextView, vm => vm.AttachmentViewModel.Name)
                .BindText(AttachmentInfoTextView, vm => vm.AttachmentViewModel.Info)
                .BindClickAndEnability(DiscardAttachmentButton, vm => vm.DiscardAttachmentCommand);
        }

        protected override void Localize(View view)
        {
            // The draft hint and the empty-chat intro text come from localized strings and
            // overwrite whatever the layout set.
            base.Localize(view);
            DraftMessageEditText.TextViewHint = MobileStrings.TypeYourMessage;
            MessagesEmptyIntroductionTextView.Text = MobileStrings.LiveChatIntroductionText;
        }

        private DecoratedRecyclerView ChatMessagesListView => View.FindViewById<DecoratedRecyclerView>(Resource.Id.chat_app_view_chat_messages_list_view);
        private ImageViewWithAlphaEnability SendMessageButton => View.FindViewById<ImageViewWithAlphaEnability>(Resource.Id.chat_app_view_send_message_button);
        private DecoratedEditText DraftMessageEditText => View.FindViewById<DecoratedEditText>(Resource.Id.chat_app_view_draft_message_edit_text);
        private View ProgressBar => View.FindViewById<View>(Resource.Id.chat_app_view_progress_bar);
        private TextView MessagesEmptyIntroductionTextView => View.FindViewById<TextView>(Resource.Id.chat_app_view_messages_empty_introduction_text_view);
        private TextView AttachmentNameTextView => View.FindViewById<TextView>(Resource.Id.chat_app_view_attachment_name_text_view);
        private TextView AttachmentInfoTextView => View.FindViewById<TextView>(Resource.Id.chat_app_view_attachment_info_text_view);
        private ImageViewWithAlphaEnability AttachFileButton => View.FindViewById<ImageViewWithAlphaEnability>(Resource.Id.chat_app_view_attach_file_button);
        private ConstraintLayout AttachmentContainer => View.FindViewById<ConstraintLayout>(Resource.Id.chat_app_view_attachment_container);
        private ImageButton DiscardAttachmentButton => View.FindViewById<ImageButton>(Resource.Id.chat_app_view_discard_attachment_button);
    }
}
