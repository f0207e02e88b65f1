// Stand-in for android.graphics.Bitmap: keeps its size and config; pixels are not rendered.
using System;
using System.IO;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        private Bitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0)
            {
                throw new ArgumentException("width and height must be > 0");
            }

            Width = width;
            Height = height;
            BitmapConfig = config;
        }

        public enum Config
        {
            Alpha8,
            Rgb565,
            Argb4444,
            Argb8888,
        }

        public enum CompressFormat
        {
            Jpeg,
            Png,
            Webp,
        }

        public int Width { get; }

        public int Height { get; }

        public Config BitmapConfig { get; }

        public bool IsRecycled { get; private set; }

        public int ByteCount => Width * Height * (BitmapConfig == Config.Argb8888 ? 4 : BitmapConfig == Config.Alpha8 ? 1 : 2);

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, config);

        /// <summary>
        /// The filter flag is ignored and no pixels are scaled; only the new size and the source's
        /// config carry over.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) =>
            new Bitmap(dstWidth, dstHeight, src.BitmapConfig);

        /// <summary>
        /// Only the size check runs; nothing is copied and the buffer's position is not advanced,
        /// whereas Android copies the pixels and advances the buffer.
        /// </summary>
        public void CopyPixelsFromBuffer(Java.Nio.Buffer src)
        {
            if (src.Remaining() < ByteCount)
            {
                throw new Java.Lang.RuntimeException("Buffer not large enough for pixels");
            }
        }

        public void Recycle() => IsRecycled = true;

        /// <summary>Writes an image header of the bitmap's size (JPEG frame or PNG IHDR) that BitmapFactory reads back.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            // Quality is ignored, and Webp writes the same JPEG header as Jpeg; Android encodes
            // the full image in the chosen format.
            byte[] Be(int value, int count)
            {
                var bytes = new byte[count];
                for (var i = 0; i < count; i++)
                {
                    bytes[i] = (byte)(value >> (8 * (count - 1 - i)));
                }

                return bytes;
            }

            var writer = new BinaryWriter(stream);
            if (format == CompressFormat.Png)
            {
                writer.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52 });
                writer.Write(Be(Width, 4));
                writer.Write(Be(Height, 4));
                writer.Write(new byte[] { 8, 6, 0, 0, 0, 0, 0, 0, 0 });
            }
            else
            {
                writer.Write(new byte[] { 0xFF, 0xD8, 0xFF, 0xC0, 0, 11, 8 });
                writer.Write(Be(Height, 2));
                writer.Write(Be(Width, 2));
                writer.Write(new byte[] { 1, 1, 0x11, 0, 0xFF, 0xD9 });
            }

            writer.Flush();
            return true;
        }
    }
}
