using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.ChatApp.Service;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    /// <summary>
    /// The file picked for the next message, until it is sent or discarded.
    /// </summary>
    [Export(typeof(ChatDraftAttachment), InstanceKind.SingleInstance)]
    public sealed class ChatDraftAttachment
    {
        private ChatAttachment _attachment;

        public event Action Changed;

        public ChatAttachment Attachment
        {
            get => _attachment;
            set
            {
                _attachment = value;
                Changed?.Invoke();
            }
        }
    }
}
