namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    /// <summary>
    /// A picture of a document taken or picked by the user.
    /// </summary>
    public sealed class KycDocumentFile
    {
        public KycDocumentFile(string name, byte[] content)
        {
            Name = name;
            Content = content;
        }

        public string Name { get; }

        public byte[] Content { get; }
    }
}
