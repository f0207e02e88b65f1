/*
 * Draws each highlighted item's nine-patch frame onto a canvas. The frame covers the item's
 * rectangle, grown on every side by the aura width plus half the main line width. Items whose
 * drawable can't be loaded as a nine-patch are skipped.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Tutorial.Models;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    public static class TutorialCanvasExtensions
    {
        private const int MainLineWidthInDp = 4;

        private const int AuraWidthInPixelsInDp = 12;

        public static void DrawFrameAroundHighlightedItems(this Canvas canvas, IEnumerable<ScreenHighlightedItem> items, Context context)
        {
            foreach (var item in items)
            {
                var mainLineOffset = MainLineWidthInDp.DpToPx() / 2;
                var auraOffset = AuraWidthInPixelsInDp.DpToPx();

                NinePatchDrawable select;
                // Above API level 19 the theme-aware GetDrawable overload is used; older levels
                // use the overload without a theme.
                if ((int) Build.VERSION.SdkInt > 19)
                    select = context?.Resources?.GetDrawable(item.FrameImageId, context.Theme) as NinePatchDrawable;
                else
                    select = context?.Resources?.GetDrawable(item.FrameImageId) as NinePatchDrawable;
                
                // Example: if DpToPx yields 8 and 24, the offset is 4 + 24 = 28, so an item at
                // (100, 200) sized 50x30 gets bounds 72, 172, 178, 258.
                select?.SetBounds(
                    item.X - auraOffset - mainLineOffset,
                    item.Y - auraOffset - mainLineOffset,
                    item.X + item.Width + auraOffset + mainLineOffset,
                    item.Y + item.Height + auraOffset + mainLineOffset);
                select?.Draw(canvas);
            }
        }
    }
}
