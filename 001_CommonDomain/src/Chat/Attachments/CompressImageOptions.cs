namespace Common.Domain.Chat.Attachments
{
    /// <summary>
    /// JPEG quality (0-100) and either a scale ratio or the largest width and height.
    /// </summary>
    public class CompressImageOptions
    {
        public int Quality { get; set; } = 80;

        public ImageScaleType ScaleType { get; set; } = ImageScaleType.FixedSize;

        public float Ratio { get; set; } = 1;

        public int Width { get; set; } = 1920;

        public int Height { get; set; } = 1920;
    }
}
