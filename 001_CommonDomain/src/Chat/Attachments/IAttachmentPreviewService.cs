using System.Threading.Tasks;

namespace Common.Domain.Chat.Attachments
{
    public interface IAttachmentPreviewService
    {
        /// <summary>
        /// Opens the attachment at the address in the app that shows its kind of file.
        /// </summary>
        Task PreviewAsync(string uri);
    }
}
