/*
 * Runs the broker chat screen. It builds rows for the messages the chat service already holds,
 * appends a row for each message the service reports later, and asks the view to scroll to the
 * newest one. The typed draft and the shared draft attachment decide together whether the attach
 * button or the send button shows. Sending passes both to the service and clears them only on
 * success. The service and draft subscriptions last until Dispose.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Chat.Attachments;
using Common.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Service;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.ChatApp
{
    /// <summary>
    /// The chat with the broker: the messages, scrolled to the newest, and the draft with its file;
    /// the send button shows once there is text or a file, the attach button otherwise.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ChatAppViewModel))]
    public sealed class ChatAppViewModel : ViewModelBase, IChatAppViewModel, IDisposable
    {
        private readonly IChatService _chatService;
        private readonly IAttachmentPreviewService _previewService;
        private readonly IDialogService _dialogService;
        /// <summary>
        /// The draft attachment is a shared object. Its Changed event, not this class, decides when
        /// the attachment preview is rebuilt.
        /// </summary>
        private readonly ChatDraftAttachment _draftAttachment;
        private readonly AsyncCommand _sendMessageCommand;
        /// <summary>
        /// Rows are kept in the order they were added, so the newest message is always the last
        /// index.
        /// </summary>
        private readonly UIThreadCollection<IChatMessageViewModel> _messages;
        private readonly IAnalyticService _analyticService;
        private string _draftMessage;
        private bool _isSendingMessage;
        /// <summary>
        /// The view scrolls to this index. It is null only when the chat was empty at creation.
        /// </summary>
        private int? _indexToScroll;
        private IChatMessageAttachmentViewModel _attachmentViewModel;

        public ChatAppViewModel(
            IChatService chatService,
            IAttachmentPreviewService previewService,
            IDialogService dialogService,
            INavigationService navigationService,
            IFactory<IChatAttachmentSourcePickerViewModel> pickerFactory,
            ChatDraftAttachment draftAttachment,
            IAnalyticService analyticService)
        {
            _chatService = chatService;
            _analyticService = analyticService;
            _previewService = previewService;
            _dialogService = dialogService;
            _draftAttachment = draftAttachment;
            // Rows for existing messages are built once here. Later ones come only through
            // OnMessageAdded.
            _messages = new UIThreadCollection<IChatMessageViewModel>(chatService.Messages.Select(m => ChatMessageViewModelBase.Create(m, previewService)));
            // For example, 12 stored messages give index 11. With no messages it is null, so the
            // view does not scroll.
            _indexToScroll = _messages.Count > 0 ? Messages.Count - 1 : (int?)null;
            LoadingStatusViewModel = new LoadingStatusViewModel(chatService);
            // Sending is allowed only when no send is running and the draft has non-blank text or
            // a file. A draft of "   " with no file keeps the attach button showing and blocks
            // sending.
            _sendMessageCommand = new AsyncCommand(SendAsync, () => !IsSendingMessage && !IsAttachFileVisible);
            // A new picker view model is created for every navigation.
            ShowAttachmentSourcePickerCommand = new MobileCommand(() => navigationService.Navigate(() => pickerFactory.Create()));
            // The shared draft attachment is cleared here. The preview and buttons refresh only
            // when the draft raises Changed.
            DiscardAttachmentCommand = new MobileCommand(() => _draftAttachment.Attachment = null);
            _chatService.MessageAdded += OnMessageAdded;
            _draftAttachment.Changed += OnDraftAttachmentChanged;
            // Run once now so that an attachment already in the draft shows when the screen opens.
            OnDraftAttachmentChanged();
            // The opened event is tracked once for each new instance of this screen.
            _analyticService.Track(new ChatOpenedEvent());
        }

        public string AnalyticScreenId => "ChatApp";

        public IUIThreadCollection<IChatMessageViewModel> Messages => _messages;

        public int? IndexToScroll
        {
            get => _indexToScroll;
            private set => SetProperty(ref _indexToScroll, value);
        }

        public LoadingStatusViewModel LoadingStatusViewModel { get; }

        /// <summary>
        /// The view writes this value. Nothing in this class reads it.
        /// </summary>
        public int LastShownItemIndex { get; set; }

        public string DraftMessage
        {
            get => _draftMessage;
            set
            {
                if (SetProperty(ref _draftMessage, value))
                {
                    OnDraftChanged();
                }
            }
        }

        public bool IsSendingMessage
        {
            get => _isSendingMessage;
            private set
            {
                SetProperty(ref _isSendingMessage, value);
                // The command's availability is raised on every set, even when the value does not
                // change.
                _sendMessageCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The attach button shows only while both the text and the file are empty, and the send
        /// command uses the inverse of this flag.
        /// </summary>
        public bool IsAttachFileVisible => string.IsNullOrWhiteSpace(DraftMessage) && _draftAttachment.Attachment == null;

        public IMobileCommand SendMessageCommand => _sendMessageCommand;

        public IMobileCommand ShowAttachmentSourcePickerCommand { get; }

        public IChatMessageAttachmentViewModel AttachmentViewModel
        {
            get => _attachmentViewModel;
            private set => SetProperty(ref _attachmentViewModel, value);
        }

        public IMobileCommand DiscardAttachmentCommand { get; }

        /// <summary>
        /// Both event handlers are removed here. Without this, the chat service and the draft
        /// attachment keep calling into a closed screen.
        /// </summary>
        public void Dispose()
        {
            _chatService.MessageAdded -= OnMessageAdded;
            _draftAttachment.Changed -= OnDraftAttachmentChanged;
            LoadingStatusViewModel.Dispose();
        }

        private async Task SendAsync()
        {
            // Set before the first await, so the send command reports it cannot execute and a
            // second tap cannot start a second send.
            IsSendingMessage = true;
            try
            {
                // The text is trimmed before sending, and a null draft is passed as null. The
                // attachment may be null when only text is sent.
                Error error = await _chatService.SendAsync(DraftMessage?.Trim(), _draftAttachment.Attachment, PublicCancellationToken.None);
                if (error != null)
                {
                    // On failure the draft text and file stay in place so the user can try again.
                    // The dialog shows the error's description, or its code when there is no
                    // description.
                    await _dialogService.ShowMessageBoxAsync(MobileStrings.Error_WithExclamationPoint, error.Description ?? error.ErrorCode, MobileStrings.OK, PublicCancellationToken.None);
                    return;
                }

                // Clearing the draft goes through the property setter, so the buttons refresh
                // along with the field.
                DraftMessage = null;
                _draftAttachment.Attachment = null;
                _analyticService.Track(new ChatMessageSentEvent());
            }
            finally
            {
                // Always reset, even when the service or the dialog throws, so the send command
                // becomes available again.
                IsSendingMessage = false;
            }
        }

        private void OnMessageAdded(ChatMessage message)
        {
            _messages.Add(ChatMessageViewModelBase.Create(message, _previewService));
            // Every added message moves the scroll target to the new last row.
            IndexToScroll = Messages.Count - 1;
        }

        private void OnDraftAttachmentChanged()
        {
            ChatAttachment attachment = _draftAttachment.Attachment;
            // A new attachment view model is built on every change, which checks the file again
            // and may read it as an image.
            AttachmentViewModel = attachment == null ? null : new ChatMessageAttachmentViewModel(attachment, _previewService);
            OnDraftChanged();
        }

        /// <summary>
        /// Both the attach button and the send command depend on the text and the file, so both are
        /// refreshed together.
        /// </summary>
        private void OnDraftChanged()
        {
            RaisePropertyChanged(nameof(IsAttachFileVisible));
            _sendMessageCommand.RaiseCanExecuteChanged();
        }
    }
}
