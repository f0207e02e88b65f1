/*
 * Shrinks image bytes into JPEG bytes on the thread-pool scheduler. The bitmap is decoded, and its
 * target size is chosen either by a ratio or by a fixed bound on the longer side. The scaled copy
 * is then compressed at the requested quality, with native bitmap memory released along the way.
 * Input that cannot be decoded yields null.
 */
using Android.Graphics;
using Common.Domain.Chat.Attachments;
using Core.Framework.Extension.Tasks;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidCompressImageService : ICompressImageService
    {
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        public DroidCompressImageService(ITaskFactory taskFactory, ITaskSchedulersProvider taskSchedulersProvider)
        {
            _taskFactory = taskFactory;
            _taskSchedulersProvider = taskSchedulersProvider;
        }

        /// <summary>
        /// The work runs with CancellationToken.None, so a compression that has started cannot be
        /// cancelled.
        /// </summary>
        public Task<byte[]> CompressAsync(byte[] content, CompressImageOptions compressOptions)
            => _taskFactory.StartNew(() => CompressInternal(content, compressOptions),
                                     CancellationToken.None,
                                     _taskSchedulersProvider.ThreadPool);

        private static byte[] CompressInternal(byte[] content, CompressImageOptions compressOptions)
        {
            using var options = new BitmapFactory.Options { InPurgeable = true };
            using var originalImage = BitmapFactory.DecodeByteArray(content, 0, content.Length, options);
            if (originalImage is null)
            {
                return null;
            }

            var (newWidth, newHeight) = CalculateScaledDimensions(originalImage, compressOptions);

            // The int casts truncate the float sizes, so 1000 x 333.3 becomes 1000 x 333.
            using var scaledImage = Bitmap.CreateScaledBitmap(originalImage, (int)newWidth, (int)newHeight, filter: true);
            // Bitmaps hold native memory, so the original is freed as soon as a separate scaled
            // copy exists.
            if (!originalImage.Equals(scaledImage))
            {
                originalImage.Recycle();
            }
            if (scaledImage is null)
            {
                return null;
            }

            using var compressedImageStream = new MemoryStream();

            // Quality is passed straight to JPEG compression, whichever scale mode was chosen.
            scaledImage.Compress(Bitmap.CompressFormat.Jpeg, compressOptions.Quality, compressedImageStream);
            scaledImage.Recycle();

            return compressedImageStream.ToArray();
        }

        private static (float width, float height) CalculateScaledDimensions(Bitmap originalImage, CompressImageOptions compressOptions)
        {
            // Any scale type other than Ratio uses the fixed-size mode.
            if (compressOptions.ScaleType != ImageScaleType.Ratio)
            {
                return CalculateScaledDimensionsForFixedSizeMode(originalImage, compressOptions.Width, compressOptions.Height);
            }
            return CalculateScaledDimensionsForRatioMode(originalImage, compressOptions.Ratio);
        }

        private static (float width, float height) CalculateScaledDimensionsForRatioMode(Bitmap originalImage, float ratio)
        {
            // Both sides are multiplied by the same factor: a ratio of 0.5 turns 4000 x 3000 into
            // 2000 x 1500.
            var newWidth = originalImage.Width * ratio;
            var newHeight = originalImage.Height * ratio;
            return (newWidth, newHeight);
        }

        private static (float width, float height) CalculateScaledDimensionsForFixedSizeMode(Bitmap originalImage, int maxWidth, int maxHeight)
        {
            var (newWidth, newHeight) = (0f, 0f);
            var (oldWidth, oldHeight) = (originalImage.Width, originalImage.Height);

            // Only the longer side's bound is used, and it is met exactly, even when that enlarges
            // the image. With a 1000 width bound, 4000 x 3000 gives ratio 4 and 1000 x 750, while
            // 500 x 400 gives 1000 x 800. A square image takes the width branch.
            if (oldHeight > oldWidth)
            {
                newHeight = maxHeight;
                var ratio = (float)oldHeight / maxHeight;
                newWidth = oldWidth / ratio;
            }
            else
            {
                newWidth = maxWidth;
                var ratio = (float)oldWidth / maxWidth;
                newHeight = oldHeight / ratio;
            }

            return (newWidth, newHeight);
        }
    }
}
