namespace Mobile.ViewModels.Chart
{
    public static class YTransformationFactory
    {
        /// <summary>
        /// Fits the price range into the height, keeping <paramref name="padding"/> pixels free at top and bottom;
        /// a flat range is centred.
        /// </summary>
        public static IYTransformation Create(double min, double max, double height, double padding = 0)
        {
            var usable = height - 2 * padding;
            if (usable <= 0)
            {
                usable = height > 0 ? height : 1;
                padding = 0;
            }

            var delta = max - min;
            if (delta <= 0 || double.IsNaN(delta) || double.IsInfinity(delta))
            {
                var center = min > max ? 0 : min;
                var flatPixelsPerPrice = usable / (center == 0 ? 1 : System.Math.Abs(center) * 0.02);
                return new YTransformation(center + height / 2 / flatPixelsPerPrice, flatPixelsPerPrice, height);
            }

            var pixelsPerPrice = usable / delta;
            return new YTransformation(max + padding / pixelsPerPrice, pixelsPerPrice, height);
        }
    }
}
