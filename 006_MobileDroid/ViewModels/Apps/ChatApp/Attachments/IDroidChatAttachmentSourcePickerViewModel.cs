/*
 * Android-specific marker for the chat attachment source picker, adding no members.
 */
using Mobile.ViewModels.Apps.ChatApp.Attachments;

namespace Mobile.Droid.ViewModels.Apps.ChatApp.Attachments
{
    public interface IDroidChatAttachmentSourcePickerViewModel : IChatAttachmentSourcePickerViewModel
    {
    }
}
