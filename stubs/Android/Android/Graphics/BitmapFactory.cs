// Stand-in for android.graphics.BitmapFactory: reads the size from PNG/JPEG headers; resource drawables are blank placeholders.
using System.Threading.Tasks;
using Android.Content.Res;

namespace Android.Graphics
{
    public static class BitmapFactory
    {
        private const int PlaceholderSize = 48;

        /// <summary>
        /// The id is never read, so every call gives the same 48-pixel ARGB_8888 square, unlike
        /// Android, which decodes the image behind the id.
        /// </summary>
        public static Bitmap DecodeResource(Resources res, int id) =>
            Bitmap.CreateBitmap(PlaceholderSize, PlaceholderSize, Bitmap.Config.Argb8888);

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);

        /// <summary>Returns null when the bytes are not a PNG or JPEG image, like Android does.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            int Be(int at, int count)
            {
                var value = 0;
                for (var i = 0; i < count; i++)
                {
                    value = (value << 8) | data[at + i];
                }

                return value;
            }

            var end = offset + length;
            int width = 0, height = 0;
            // Only PNG and JPEG headers are read, so WebP, GIF or BMP bytes return null here,
            // though Android decodes them.
            if (length >= 24 && data[offset] == 0x89 && data[offset + 1] == 0x50 && data[offset + 12] == 0x49)
            {
                width = Be(offset + 16, 4);
                height = Be(offset + 20, 4);
            }
            else if (length >= 4 && data[offset] == 0xFF && data[offset + 1] == 0xD8)
            {
                var at = offset + 2;
                while (at + 9 <= end && data[at] == 0xFF)
                {
                    var marker = data[at + 1];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = Be(at + 5, 2);
                        width = Be(at + 7, 2);
                        break;
                    }

                    at += 2 + Be(at + 2, 2);
                }
            }

            if (width <= 0 || height <= 0)
            {
                return null;
            }

            if (opts != null)
            {
                opts.OutWidth = width;
                opts.OutHeight = height;
            }

            return Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
        }

        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length, Options opts) =>
            Task.Run(() => DecodeByteArray(data, offset, length, opts));

        public class Options : Java.Lang.Object
        {
            public bool InPurgeable;
            public int OutWidth;
            public int OutHeight;
        }
    }
}
