/*
 * Shifts the pixels of another price mapping by a fixed offset and keeps that shift through moves
 * and scaling.
 */
namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Another transformation shifted down by a fixed number of pixels.
    /// </summary>
    public sealed class YTransformationWithOffset : IYTransformation
    {
        private readonly IYTransformation _inner;
        private readonly double _offset;

        public YTransformationWithOffset(IYTransformation inner, double offset)
        {
            _inner = inner;
            _offset = offset;
        }

        public double GetPixelByPrice(double price) => _inner.GetPixelByPrice(price) + _offset;

        /// <summary>
        /// Removes the offset before asking the inner mapping, so this undoes GetPixelByPrice: with
        /// an offset of 40, a price the inner mapping puts at 100 pixels maps to 140 and back.
        /// </summary>
        public double GetPriceByPixel(double pixel) => _inner.GetPriceByPixel(pixel - _offset);

        public IYTransformation MoveByPixels(double pixels) => new YTransformationWithOffset(_inner.MoveByPixels(pixels), _offset);

        public IYTransformation Scale(double scaleFactor) => new YTransformationWithOffset(_inner.Scale(scaleFactor), _offset);
    }
}
