namespace Mobile.ViewModels.Apps.ChatApp.Service
{
    /// <summary>
    /// A file attached to a chat message, kept at a local path.
    /// </summary>
    public sealed class ChatAttachment
    {
        public ChatAttachment(string name, long size, string filePath)
        {
            Name = name;
            Size = size;
            FilePath = filePath;
        }

        public string Name { get; }

        public long Size { get; }

        public string FilePath { get; }
    }
}
