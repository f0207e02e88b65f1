using Common.Domain.Services.Files;

namespace Common.Domain.Chat.Attachments
{
    public interface ISharedAttachmentReader
    {
        /// <summary>
        /// The file another app shared at the address; null when it cannot be read.
        /// </summary>
        IFile GetFile(string uri);
    }
}
