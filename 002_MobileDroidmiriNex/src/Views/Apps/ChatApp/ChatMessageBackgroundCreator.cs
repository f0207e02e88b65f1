/*
 * Draws a chat message's speech-bubble background: a filled shape the size of the container, with
 * a triangular tail at the top-left corner. For trader messages the tail is mirrored to the
 * top-right. CreateContainerBackground reads the container's current size and takes the tail size
 * from a dimension resource. It then builds the path, flips it for traders and wraps it in a
 * ShapeDrawable.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Views;
using Common.Domain.Chat;
using Mobile.Droid.miriNex.Extensions;
using Paint = Android.Graphics.Paint;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public static class ChatMessageBackgroundCreator
    {
        public static Drawable CreateContainerBackground(View chatMessageContainerView, ChatMessageSender messageSender)
        {
            // If the container has not been laid out yet, both sizes are 0 and the shape has no
            // area. That is why both message views rebuild it on each layout change.
            var width = chatMessageContainerView.Width;
            var height = chatMessageContainerView.Height;
            var bubbleTriangleSizePx = CalculateBubbleTriangleSizePx(chatMessageContainerView);
            var path = CreateBubbleBackgroundPath(width, height, bubbleTriangleSizePx);

            if (messageSender == ChatMessageSender.Trader)
            {
                MirrorBackgroundPath(path, width);
            }

            return CreateDrawableFromPath(path, width, height);
        }

        private static float CalculateBubbleTriangleSizePx(View containerView)
        {
            var density = containerView.Resources.DisplayMetrics.Density;
            // GetDimension already returns pixels, and 8dp is converted with density. Example: a
            // 24px corner at density 2 gives 24 - 16 = 8px of tail.
            var cornerSize = containerView.Resources.GetDimension(Resource.Dimension.content_corner_size) - 8 * density;

            return cornerSize;
        }

        private static ShapeDrawable CreateDrawableFromPath(Path path, int containerWidth, int containerHeight)
        {
            var drawable = new ShapeDrawable(new PathShape(path, containerWidth, containerHeight));
            drawable.Paint.SetStyle(Paint.Style.Fill);
            // Filled with a single color resource for both senders, so only the tail side tells
            // them apart.
            drawable.Paint.Color = Resource.Color.cloud_lighter.ColorFromResourceId();

            return drawable;
        }

        private static void MirrorBackgroundPath(Path path, int pathWidth)
        {
            var matrix = new Matrix();
            // Scales x by -1 around the line x = W/2, so a point at x moves to W - x. With W =
            // 200, the tail tip at x = 0 moves to x = 200.
            matrix.SetScale(-1, 1, 0.5f * pathWidth, 0);

            path.Transform(matrix);
        }

        private static Path CreateBubbleBackgroundPath(int containerWidth, int containerHeight, float bubbleTriangleSizePx)
        {
            // The body spans x from t to W, with t the tail size. The edge from (t, t) back to (0,
            // 0) together with the top edge forms the tail, whose tip sits at the top-left corner.
            var path = new Path();
            path.MoveTo(0, 0);
            path.LineTo(containerWidth, 0);
            path.LineTo(containerWidth, containerHeight);
            path.LineTo(bubbleTriangleSizePx, containerHeight);
            path.LineTo(bubbleTriangleSizePx, bubbleTriangleSizePx);
            path.LineTo(0, 0);
            return path;
        }
    }
}
