/*
 * Base view holder for one chat message row, whose subclasses supply the date, text and attachment
 * views. MvvmCross bindings drive the row: the text view's visibility, the formatted creation
 * timestamp, the attachment view's data context and visibility, and the MessageText property.
 * UpdatePreview sets the same text and visibility directly from a plain view model object, without
 * going through bindings. Both paths set text through the MessageText setter, so every shown
 * message gets clickable links.
 */
using Android.Text.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Text.Util;
using Common.Domain.Chat;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Java.Util.Regex;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.ChatApp;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public abstract class BaseChatMessageRecyclerViewHolder<T> : BaseRecyclerViewHolder<T>, IViewHolderWithPreview
        where T : IChatMessageViewModel
    {
        /// <summary>
        /// Matches 5 to 15 digits bounded by word breaks: "call 0123456789" links the ten digits,
        /// while "1234" is too short and "abc12345" has no boundary before the digits.
        /// </summary>
        private const string PhoneRegex = @"\b[0-9]{5,15}\b";
        /// <summary>
        /// Prefix put in front of each matched number, so "0123456789" opens "tel:0123456789".
        /// </summary>
        private const string PhoneScheme = "tel:";
        
        protected abstract TextView MessageDateTextView { get; }
        protected abstract ChatMessageAttachmentView AttachmentView { get; }
        protected abstract TextView MessageTextView { get; }

        protected BaseChatMessageRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Bound as a target in CreateBindings, so the setter runs whenever Message.Text changes;
        /// the getter turns a null text into an empty string.
        /// </summary>
        [UsedImplicitly]
        public string MessageText
        {
            get => MessageTextView.Text ?? string.Empty;
            set
            {
                MessageTextView.Text = value;
                
                Pattern phone = Pattern.Compile(PhoneRegex);
                
                // The mask-based call clears existing URL spans before adding its own, so it must
                // come before the phone pattern call or the tel: links would be lost.
                LinkifyCompat.AddLinks(MessageTextView, MatchOptions.All);
                LinkifyCompat.AddLinks(MessageTextView, phone, PhoneScheme);
            }
        }

        /// <summary>
        /// Non-chat-message objects are ignored, leaving the views unchanged.
        /// </summary>
        public virtual void UpdatePreview(object viewModel)
        {
            if (!(viewModel is IChatMessageViewModel chatMessageViewModel))
            {
                return;
            }
            
            // Null text becomes empty before reaching the setter, and the text view is shown only
            // when there is text.
            MessageText = chatMessageViewModel.Message.Text ?? string.Empty;
            MessageTextView.Visibility = chatMessageViewModel.Message.Text.IsNullOrEmpty() 
                ? ViewStates.Gone
                : ViewStates.Visible;
            AttachmentView.Visibility = chatMessageViewModel.AttachmentViewModel == null
                ? ViewStates.Gone
                : ViewStates.Visible;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindVisibility(MessageTextView, vm => vm.Message.Text, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
                
            // Shows the timestamp as day/month/year with a 24-hour time down to seconds.
            bindingSet.BindOneWay(
                MessageDateTextView, 
                (v, value) => v.Text = "{0:dd/MM/yyyy HH:mm:ss}".Format(value),
                vm => vm.CreateTimestamp);

            // The attachment view gets the attachment view model as its own data context and is
            // hidden or shown based on whether that view model is null.
            bindingSet
                .BindDataContext(AttachmentView, vm => vm.AttachmentViewModel)
                .BindVisibility(AttachmentView, vm => vm.AttachmentViewModel, NullToGoneNotNullToVisibleConverter.Instance)
                .BindProperty(this, v => v.MessageText, vm => vm.Message.Text);
        }
    }
}
