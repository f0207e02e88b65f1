/*
 * Holds a highlighted item's on-screen rectangle and frame drawable id, used to draw its frame and
 * to hit-test points.
 */
namespace Mobile.Droid.miriNex.Views.Tutorial.Models
{
    public class ScreenHighlightedItem
    {
        public ScreenHighlightedItem(
            int x,
            int y,
            int width,
            int height,
            int frameImageId)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            FrameImageId = frameImageId;
        }

        public int X { get; }
        
        public int Y { get; }
        
        public int Width { get; }
        
        public int Height { get; }
        
        public int FrameImageId { get; }
        
        public bool Contains(float x, float y)
        {
            // Edges count as inside: with X=10 and Width=20, x values from 10 through 30 pass this
            // test.
            if (X > x || X + Width < x || Y > y || Y + Height < y)
            {
                return false;
            }

            return true;
        }
    }
}
