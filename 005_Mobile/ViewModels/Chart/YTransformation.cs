/*
 * Maps prices to panel pixels and back on a straight line whose top pixel is TopPrice. Moving and
 * scaling never change an instance; they return a new one with the same Height.
 */
namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Linear price to pixel mapping: <c>y = (TopPrice - price) * PixelsPerPrice</c>.
    /// </summary>
    public sealed class YTransformation : IYTransformation
    {
        public YTransformation(double topPrice, double pixelsPerPrice, double height)
        {
            TopPrice = topPrice;
            PixelsPerPrice = pixelsPerPrice;
            Height = height;
        }

        public double TopPrice { get; }

        public double PixelsPerPrice { get; }

        public double Height { get; }

        public double GetPixelByPrice(double price) => (TopPrice - price) * PixelsPerPrice;

        public double GetPriceByPixel(double pixel) => TopPrice - pixel / PixelsPerPrice;

        public IYTransformation MoveByPixels(double pixels)
        {
            // A positive pixel shift raises the top price. For example, with 100 pixels per price,
            // 50 pixels adds 0.5.
            return new YTransformation(TopPrice + pixels / PixelsPerPrice, PixelsPerPrice, Height);
        }

        /// <summary>
        /// Stretches (factor above 1) or squeezes the price range around the middle of the panel.
        /// </summary>
        public IYTransformation Scale(double scaleFactor)
        {
            // A zero, negative or NaN factor keeps the current mapping.
            if (scaleFactor <= 0 || double.IsNaN(scaleFactor))
            {
                return this;
            }

            var middlePrice = GetPriceByPixel(Height / 2);
            var pixelsPerPrice = PixelsPerPrice * scaleFactor;
            // The middle pixel keeps its price. For example, with height 200, top 10 and 10 pixels
            // per price, the middle price is 0. A factor of 2 gives 20 pixels per price and a top
            // of 0 + 100 / 20 = 5.
            return new YTransformation(middlePrice + Height / 2 / pixelsPerPrice, pixelsPerPrice, Height);
        }
    }
}
