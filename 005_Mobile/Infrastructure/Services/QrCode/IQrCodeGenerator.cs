namespace Mobile.Infrastructure.Services.QrCode
{
    public interface IQrCodeGenerator
    {
        /// <summary>
        /// The QR code of the text as width by height pixels, four bytes a pixel (ARGB_8888 order in memory: R, G, B, A).
        /// </summary>
        byte[] Generate(string text, int width, int height);
    }
}
