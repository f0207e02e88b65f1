/*
 * Describes one view to highlight in a tutorial step: the view itself, which may be null when it
 * couldn't be found, four margins in dp, the frame drawable (tutorial_frame unless one is given)
 * and a visibility flag. HighlightedItemsProvider builds these for each step.
 */
using Android.Views;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Tutorial.Models
{
    public class HighlightedItem
    {
        public HighlightedItem(
            View item,
            int marginStartInDp,
            int marginEndInDp,
            int marginTopInDp,
            int marginBottomInDp,
            int frameImageId = Resource.Drawable.tutorial_frame,
            bool checkVisibility = true)
        {
            FrameImageId = frameImageId;
            MarginStartInDp = marginStartInDp;
            MarginEndInDp = marginEndInDp;
            MarginTopInDp = marginTopInDp;
            MarginBottomInDp = marginBottomInDp;
            CheckVisibility = checkVisibility;
            Item = item;
        }

        public int FrameImageId { get; }
        
        [CanBeNull]
        public View Item { get; }
        
        public int MarginStartInDp { get; }
        
        public int MarginEndInDp { get; }
        
        public int MarginTopInDp { get; }
        
        public int MarginBottomInDp { get; }
        
        /// <summary>
        /// False only for the Step21 tradingContainer item that HighlightedItemsProvider builds.
        /// </summary>
        public bool CheckVisibility { get; }
    }
}
