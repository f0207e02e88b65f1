namespace Common.Domain.Chat.Attachments
{
    /// <summary>
    /// How a compressed image is resized: by a ratio, or to fit a fixed size.
    /// </summary>
    public enum ImageScaleType
    {
        Ratio,
        FixedSize
    }
}
