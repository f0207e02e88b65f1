/*
 * Renders text as a QR code into a width × height × 4 byte buffer of RGBA pixels: black for dark
 * modules, white otherwise, always opaque. Null text is encoded as an empty string, with error
 * correction level Q.
 */
using Core.Container.Attributes;
using QRCoder;

namespace Mobile.Infrastructure.Services.QrCode
{
    [Export(typeof(IQrCodeGenerator))]
    public sealed class QrCodeGenerator : IQrCodeGenerator
    {
        public byte[] Generate(string text, int width, int height)
        {
            var pixels = new byte[width * height * 4];
            using (var generator = new QRCodeGenerator())
            using (var data = generator.CreateQrCode(text ?? string.Empty, QRCodeGenerator.ECCLevel.Q))
            {
                var matrix = data.ModuleMatrix;
                var size = matrix.Count;
                for (var y = 0; y < height; y++)
                {
                    // Nearest-neighbour scaling: pixel row y maps to module row y × size / height,
                    // and columns map the same way. For example, with size 25 and width 100, x =
                    // 50 falls on module 12.
                    var row = matrix[y * size / height];
                    for (var x = 0; x < width; x++)
                    {
                        var shade = row[x * size / width] ? (byte)0 : (byte)255;
                        var i = (y * width + x) * 4;
                        pixels[i] = shade;
                        pixels[i + 1] = shade;
                        pixels[i + 2] = shade;
                        pixels[i + 3] = 255;
                    }
                }
            }

            return pixels;
        }
    }
}
